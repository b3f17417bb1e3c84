/*
 * Copies a company's tax documents from the external service into local storage through an
 * `EMTaxClientService` web client. The company's first connection is read locally, then that
 * connection and its routes are registered with the service. A migration request is sent and
 * polled until done. Then, for each route, drafts and then exchanges are paged in batches. Each
 * batch runs in its own unit-of-work scope; documents whose identifiers already exist are skipped.
 * New documents get their content, attachments, signatures, history and related documents
 * downloaded in chunks by `GetContent`, are saved, and update the statistics counters. The client
 * is disposed in a finally block whatever happens.
 */
using Microsoft.Practices.Prism.Logging;
using LANBEREL.EMTaxServiceProxy.EMTaxServiceReference;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using DocumentAcceptState = LANBEREL.Tax.DAL.Enums.DocumentAcceptState;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Активити для миграции из внешней БД СБиС/Тензор
    /// </summary>
    public class TaxExternalMigrationActivity : BaseExternalMigrationActivity
    {
        /// <summary>
        /// Page size for both paging loops. A loop continues only while a page comes back exactly
        /// this full. For example, 65 items on the server arrive as 30, 30, 5 and the loop stops
        /// after the third call. With exactly 60 items, a third call returns 0 and then ends the
        /// loop.
        /// </summary>
        protected const Int32 _packDocumentsSize = 30;
        /// <summary>
        /// Gives access to the repositories used to read the connection and to query and save
        /// documents.
        /// </summary>
        protected ITaxDalFacade _dalFacade;
        /// <summary>
        /// Produces the unit-of-work scopes: one read-only scope for the connection and one
        /// committed scope per page of documents.
        /// </summary>
        protected ITaxUoWService _uowService;
        /// <summary>
        /// Counters bumped once for each draft or exchange actually created, never for skipped
        /// ones.
        /// </summary>
        protected ITaxReportingStatisticRepository _statisticRep;

        /// <summary>
        /// .ctor
        /// </summary>
        /// <param name="logger">Логгер</param>
        /// <param name="settings">Сервис доступа к настройкам приложения</param>
        /// <param name="dalFacade">Фасад доступа к DAL</param>
        /// <param name="uowService">Сервис доступа к юниту работы</param>
        /// <param name="statisticRep">Репозиторий доступа к статистике создания документов</param>
        public TaxExternalMigrationActivity(
            ILoggerFacade logger,
            IApplicationSettingsService settings,
            ITaxDalFacade dalFacade,
            ITaxUoWService uowService,
            ITaxReportingStatisticRepository statisticRep) : base(logger, settings)
        {
            // Collaborators are stored as given. `_company`, `_sbisLogin`, `_sbisPassword` and
            // `IsHalted` used below come from the base activity.
            _dalFacade = dalFacade;
            _uowService = uowService;
            _statisticRep = statisticRep;
        }

        /// <summary>
        /// Выполнение миграции
        /// </summary>
        protected override void InnerExecute(IProgressReport progress)
        {
            progress.ReportProgress("ФНС. Начало миграции...");

            IConnection currentConnection = null;
            // The connection lookup runs in a scope opened with `SuppressAndNotCreate`, kept apart
            // from the per-page scopes that are committed later.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.SuppressAndNotCreate))
            {
                IConnectionRepository connectionRepository = _dalFacade.Repositories.ConnectionRepository;
                ConnectionQueryParam connectionsParam = new ConnectionQueryParam()
                {
                    CompanyIdentifiers = new[] { _company.Identifier }
                };
                // Only the first connection matching the company identifier is used. When there is
                // none, no service call is made and only the "not found" message is reported.
                currentConnection = connectionRepository.Query(connectionsParam).FirstOrDefault();
            }

            if (currentConnection != null)
            {
                // The client is created before the try block, so the finally block disposes it on
                // success and on any exception thrown while migrating.
                var client = GetClient<EMTaxClientService>("EMTaxClientService.asmx");
                try
                {
                    progress.ReportProgress("ФНС. Обработка подключения...");
                    // The connection is registered before its routes, because each route DTO
                    // carries the connection identifier built by `GetRouteDto`.
                    client.CreateConnection(GetConnectionDto(currentConnection));
                    progress.ReportProgress("ФНС. Обработка маршрутов...");
                    foreach (var route in currentConnection.Routes)
                    {
                        client.CreateRoute(GetRouteDto(route, currentConnection));
                    }

                    progress.ReportProgress("ФНС. Отправка запроса миграции...");
                    // The returned identifier is the only handle for polling the request below.
                    // The company identifier and the stored login and password are sent as
                    // strings.
                    var migrationRequestGuid = client.SendSBISMigrationRequest(_company.Identifier.ToString(), _sbisLogin, _sbisPassword);
                    var isMigrationCompleted = false;
                    // Polls once a second and leaves only when the status reports completion. A
                    // status with errors aborts the whole migration with an exception carrying the
                    // service's error description, so no documents are fetched.
                    do
                    {
                        System.Threading.Thread.Sleep(1000);
                        var migrationRequestStatus = client.CheckMigrationRequestStatus(migrationRequestGuid);
                        if (migrationRequestStatus.HasErrors)
                            throw new Exception(string.Format("ФНС. Запрос миграции завершился с ошибкой: {0}", migrationRequestStatus.ErrorDescription));
                        isMigrationCompleted = migrationRequestStatus.IsCompleted;
                    } while (!isMigrationCompleted);

                    //Черновики
                    progress.ReportProgress("ФНС. Получение черновиков...");
                    foreach (var route in currentConnection.Routes)
                    {
                        progress.ReportProgress(string.Format("ФНС. Получение черновиков для маршрута {0}/{1}...", route.KppString, route.TaxCode));
                        // The offset grows by the full size of each page received. After the loop
                        // it equals the total number of drafts the service returned for the route,
                        // and that total is reported below.
                        Int32 skipDirtiesCount = 0; //Начальные оффсет
                        Int32 loadedDirtiesCount = 0;
                        do
                        {
                            // The halt flag is checked once per page, before a new scope opens.
                            // Pages committed earlier stay saved, and the exception ends the whole
                            // migration, not just this route.
                            if (IsHalted)
                                throw new Exception("Прервано пользователем");

                            // Each page is loaded, saved and committed inside its own scope. An
                            // exception before `Commit` leaves only the current page uncommitted.
                            using (IUnitOfWorkScope scope = _uowService.GetScope())
                            {
                                var dirties = client.GetDirtyDocumentsForConnection(_company.Identifier.ToString(), currentConnection.Identifier.ToString(), route.KppString, route.TaxCode, _packDocumentsSize, skipDirtiesCount);
                                // Identifiers already stored locally are collected so that
                                // documents saved by an earlier run or page are not created twice.
                                // The offset still advances by the unfiltered page size.
                                var existingDirtiesIdentifiers = _dalFacade.Repositories.DocumentRepository.GetExistingDocumentsIdentifiers(
                                    dirties.Select(d => d.Identifier))
                                    .ToList();
                                foreach (DirtyDocumentDTO dirtyDTO in dirties
                                    .Where(d => !existingDirtiesIdentifiers.Contains(d.Identifier))
                                    .ToList())
                                {
                                    // The builder sets the creation date and route.
                                    // `MapDirtyFromDto` then replaces the identifier with the
                                    // service's one. That mapping has to come before the content
                                    // call, because the lambda sends `newDirty.Identifier` to the
                                    // service.
                                    IDocument newDirty = _dalFacade.Repositories.DocumentRepository.CreateNewExternalMigrated()
                                        .CreationDate(dirtyDTO.CreationDate)
                                        .ForRoute(route)
                                        .Done();
                                    MapDirtyFromDto(newDirty, dirtyDTO);
                                    // The lambda captures `newDirty` and is called repeatedly by
                                    // `GetContent`, each time with the current stream length as
                                    // the offset.
                                    GetContent(newDirty.Content, (offset) => client.GetDocumentContent(newDirty.Identifier.ToString(), offset));

                                    //Вложения
                                    var attachmentsInfo = client.GetAttachmentsForDocument(newDirty.Identifier.ToString());
                                    foreach (var attachmentInfo in attachmentsInfo)
                                    {
                                        // Each attachment's identifier is mapped from the DTO
                                        // before its content is requested, for the same reason as
                                        // the document's.
                                        var newAttach = newDirty.AddAttachments(attachmentInfo.Name, attachmentInfo.Type);
                                        MapAttachFromDto(newAttach, attachmentInfo);
                                        GetContent(newAttach.Content, (offset) => client.GetAttachmentContent(newDirty.Identifier.ToString(), newAttach.Identifier.ToString(), offset));
                                    }

                                    // Drafts only get content and attachments, with no signatures,
                                    // history or related documents. These are added for exchanges
                                    // below.
                                    _dalFacade.Repositories.DocumentRepository.Save(newDirty);
                                    // Counts only drafts created in this run, under the
                                    // `CreateDekl` counter.
                                    _statisticRep.IncrementCounter(_company, route, CounterType.CreateDekl);
                                }

                                scope.Commit();
                                // The page size is taken from the raw service result, not the
                                // filtered list. A page made up entirely of existing documents
                                // still moves the offset forward and keeps the loop going.
                                loadedDirtiesCount = dirties.Count();
                                skipDirtiesCount += loadedDirtiesCount;
                                progress.ReportProgress(string.Format("ФНС. Получено черновиков: {0}.", loadedDirtiesCount));
                            }

                        } while (loadedDirtiesCount == _packDocumentsSize);

                        progress.ReportProgress(string.Format("ФНС. Всего получено черновиков: {0}.", skipDirtiesCount));
                    }

                    //Исходящие
                    progress.ReportProgress("ФНС. Получение документооборотов...");
                    foreach (var route in currentConnection.Routes)
                    {
                        progress.ReportProgress(string.Format("ФНС. Получение документооборотов для маршрута {0}/{1}...", route.KppString, route.TaxCode));
                        Int32 skipExchangesCount = 0; //Начальные оффсет
                        Int32 loadedExchangesCount = 0;
                        do
                        {
                            if (IsHalted)
                                throw new Exception("Прервано пользователем");

                            using (IUnitOfWorkScope scope = _uowService.GetScope())
                            {
                                // Exchanges are paged with the same size, offset and stop rule as
                                // drafts, and run after all routes' drafts are done.
                                var exchanges = client.GetExchangesFor(_company.Identifier.ToString(), currentConnection.Identifier.ToString(), route.KppString, route.TaxCode, _packDocumentsSize, skipExchangesCount);
                                var existingExchangesIdentifiers = _dalFacade.Repositories.DocumentRepository.GetExistingDocumentsIdentifiers(
                                    exchanges.Select(d => d.Identifier))
                                    .ToList();
                                foreach (DocumentDTO exchangeDTO in exchanges
                                    .Where(d => !existingExchangesIdentifiers.Contains(d.Identifier))
                                    .ToList()) //Все выгружать за раз, иначе падение на большом размере (таймаут?)
                                {
                                    // Built like a draft, but mapped with `MapDocumentFromDto`,
                                    // which also fills the exchange state and dates.
                                    IDocument newExchange = _dalFacade.Repositories.DocumentRepository.CreateNewExternalMigrated()
                                        .CreationDate(exchangeDTO.CreationDate)
                                        .ForRoute(route)
                                        .Done();

                                    MapDocumentFromDto(newExchange, exchangeDTO);
                                    GetContent(newExchange.Content, (offset) => client.GetDocumentContent(newExchange.Identifier.ToString(), offset));

                                    //Вложения
                                    var attachmentsInfo = client.GetAttachmentsForDocument(newExchange.Identifier.ToString());
                                    foreach (var attachmentInfo in attachmentsInfo)
                                    {
                                        var newAttach = newExchange.AddAttachments(attachmentInfo.Name, attachmentInfo.Type);
                                        MapAttachFromDto(newAttach, attachmentInfo);
                                        // Attachment content is downloaded before the attachment's
                                        // signatures are listed.
                                        GetContent(newAttach.Content, (offset) => client.GetAttachmentContent(newExchange.Identifier.ToString(), newAttach.Identifier.ToString(), offset));

                                        //Подписи вложения
                                        var attachmentSignaturesInfo = client.GetSignaturesForAttachment(newExchange.Identifier.ToString(), newAttach.Identifier.ToString());
                                        foreach (var signInfo in attachmentSignaturesInfo)
                                        {
                                            // An empty stream is passed to `AddSignature`. The
                                            // real signature bytes are written into
                                            // `newSign.Content` by `GetContent` once
                                            // `MapSignFromDto` has set the signature's identifier.
                                            using (var sign = new MemoryStream())
                                            {
                                                // The thumbprint is read from the raw certificate
                                                // bytes, or is an empty string when the service
                                                // sends none. `MapSignFromDto` then sets
                                                // `CertificateThumbprint` again, to null in that
                                                // case.
                                                var newSign = newAttach.AddSignature(sign, signInfo.CertificateRawData != null ? new X509Certificate2(signInfo.CertificateRawData).Thumbprint : string.Empty);
                                                MapSignFromDto(newSign, signInfo);
                                                GetContent(newSign.Content, (offset) => client.GetAttachmentSignatureContent(newExchange.Identifier.ToString(), newAttach.Identifier.ToString(), newSign.Identifier.ToString(), offset));
                                            }
                                        }
                                    }

                                    //Информация по статусам
                                    var historyRecordsInfo = client.GetHistoryRecordsFor(newExchange.Identifier.ToString());
                                    foreach (var historyRecordInfo in historyRecordsInfo)
                                    {
                                        // History records are added in the order the service lists
                                        // them, with the action, date and details passed through
                                        // unchanged.
                                        newExchange.AddHistoryRecord(historyRecordInfo.Action, historyRecordInfo.Date, historyRecordInfo.Details);
                                    }

                                    //Подписи
                                    var signaturesInfo = client.GetSignaturesForDocument(newExchange.Identifier.ToString());
                                    foreach (var signInfo in signaturesInfo)
                                    {
                                        using (var sign = new MemoryStream())
                                        {
                                            // Signatures of the document itself use the same
                                            // empty-stream and thumbprint handling as attachment
                                            // signatures, but their content comes from the
                                            // document signature endpoint.
                                            var newSign = newExchange.AddSignature(sign, signInfo.CertificateRawData != null ? new X509Certificate2(signInfo.CertificateRawData).Thumbprint : string.Empty);
                                            MapSignFromDto(newSign, signInfo);
                                            GetContent(newSign.Content, (offset) => client.GetDocumentSignatureContent(newExchange.Identifier.ToString(), newSign.Identifier.ToString(), offset));
                                        }
                                    }

                                    //Связанные документы (векселя к задолженностям)
                                    var relatedDocumentsInfo = client.GetRelatedDocuments(newExchange.Identifier.ToString());

                                    // Related documents are built with the same steps as an
                                    // exchange: content, attachments with their signatures, and
                                    // the document's own signatures. They get no history records
                                    // and no statistics update.
                                    var relatedDocuments = new List<IDocument>();
                                    foreach (var documentDTO in relatedDocumentsInfo)
                                    {
                                        // Related documents share the parent exchange's route and
                                        // are created through the same externally-migrated
                                        // builder.
                                        IDocument newRelatedDoc = _dalFacade.Repositories.DocumentRepository.CreateNewExternalMigrated()
                                            .CreationDate(documentDTO.CreationDate)
                                            .ForRoute(route)
                                            .Done();
                                        MapDocumentFromDto(newRelatedDoc, documentDTO);
                                        GetContent(newRelatedDoc.Content, (offset) => client.GetDocumentContent(newRelatedDoc.Identifier.ToString(), offset));

                                        //Вложения Related
                                        var relatedAttachmentsInfo = client.GetAttachmentsForDocument(newRelatedDoc.Identifier.ToString());
                                        foreach (var attachmentInfo in relatedAttachmentsInfo)
                                        {
                                            var newAttach = newRelatedDoc.AddAttachments(attachmentInfo.Name, attachmentInfo.Type);
                                            MapAttachFromDto(newAttach, attachmentInfo);
                                            GetContent(newAttach.Content, (offset) => client.GetAttachmentContent(newRelatedDoc.Identifier.ToString(), newAttach.Identifier.ToString(), offset));

                                            //Подписи вложения
                                            var attachmentSignaturesInfo = client.GetSignaturesForAttachment(newRelatedDoc.Identifier.ToString(), newAttach.Identifier.ToString());
                                            foreach (var signInfo in attachmentSignaturesInfo)
                                            {
                                                using (var sign = new MemoryStream())
                                                {
                                                    var newSign = newAttach.AddSignature(sign, signInfo.CertificateRawData != null ? new X509Certificate2(signInfo.CertificateRawData).Thumbprint : string.Empty);
                                                    MapSignFromDto(newSign, signInfo);
                                                    GetContent(newSign.Content, (offset) => client.GetAttachmentSignatureContent(newRelatedDoc.Identifier.ToString(), newAttach.Identifier.ToString(), newSign.Identifier.ToString(), offset));
                                                }
                                            }
                                        }

                                        //Подписи related
                                        var relatedSignaturesInfo = client.GetSignaturesForDocument(newRelatedDoc.Identifier.ToString());
                                        foreach (var signInfo in relatedSignaturesInfo)
                                        {
                                            using (var sign = new MemoryStream())
                                            {
                                                var newSign = newRelatedDoc.AddSignature(sign, signInfo.CertificateRawData != null ? new X509Certificate2(signInfo.CertificateRawData).Thumbprint : string.Empty);
                                                MapSignFromDto(newSign, signInfo);
                                                GetContent(newSign.Content, (offset) => client.GetDocumentSignatureContent(newRelatedDoc.Identifier.ToString(), newSign.Identifier.ToString(), offset));
                                            }
                                        }

                                        // The link is set in both directions: each related
                                        // document points to the exchange through `TopDocument`,
                                        // and the exchange gets the full list below.
                                        newRelatedDoc.TopDocument = newExchange;
                                        relatedDocuments.Add(newRelatedDoc);
                                    }
                                    newExchange.RelatedDocuments = relatedDocuments;

                                    // The exchange is saved first, then every related document
                                    // that points to it, all within the current page's scope.
                                    _dalFacade.Repositories.DocumentRepository.Save(newExchange);
                                    foreach (var relatedDocument in relatedDocuments)
                                        _dalFacade.Repositories.DocumentRepository.Save(relatedDocument);
                                    // Counters are updated from the saved exchange, once per new
                                    // exchange.
                                    _statisticRep.UpdateCountersOnGetNewExchange(_company, newExchange);
                                }

                                scope.Commit();
                                // As with drafts, the raw page size decides both the next offset
                                // and whether another page is requested.
                                loadedExchangesCount = exchanges.Count();
                                skipExchangesCount += loadedExchangesCount;
                                progress.ReportProgress(string.Format("ФНС. Получено документооборотов: {0}.", loadedExchangesCount));
                            }

                        } while (loadedExchangesCount == _packDocumentsSize);

                        progress.ReportProgress(string.Format("ФНС. Всего получено документооборотов: {0}.", skipExchangesCount));
                    }
                }
                finally
                {
                    // Disposes the client whether the migration completed, failed on a service
                    // error or was halted.
                    if (client != null)
                        client.Dispose();
                }
                // Reached only when no exception escaped. A failure skips this message and
                // propagates to the caller.
                progress.ReportProgress("ФНС. Миграция завершена.");
            }
            else
            {
                progress.ReportProgress("ФНС. Подключение не найдено.");
            }
        }

        #region Маппинг DTO <=> Entity

        /// <summary>
        /// Copies the service's signature fields onto the entity. The identifier is parsed with
        /// `new Guid(string)`, which throws a `FormatException` if the service sends a string that
        /// is not a GUID.
        /// </summary>
        protected void MapSignFromDto(ISignature sign, SignatureDTO dto)
        {
            sign.CertificateNote = dto.CertificateNote;
            sign.IsValid = dto.IsValid;
            sign.Name = dto.Name;
            // Overwrites the thumbprint set when the signature was added. With raw data, the value
            // is the same; without it, the empty string becomes null.
            sign.CertificateThumbprint = dto.CertificateRawData != null ? new X509Certificate2(dto.CertificateRawData).Thumbprint : null;
            sign.SignerRole = dto.SignerRole;
            sign.ErrorDescription = dto.ErrorDescription;
            sign.Identifier = new Guid(dto.Identifier);
        }

        /// <summary>
        /// Maps an exchange by first applying all draft fields through `MapDirtyFromDto` (a
        /// `DocumentDTO` is accepted there), then copying the flags, dates, accept state, direction
        /// and check state.
        /// </summary>
        protected void MapDocumentFromDto(IDocument document, DocumentDTO dto)
        {
            MapDirtyFromDto(document, dto);
            document.IsError = dto.IsError;
            document.IsReceived = dto.IsReceived;
            document.IsWaiting = dto.IsWaiting;
            document.SentReceiveDate = dto.SentReceiveDate;

            document.TaxDepartmentConfirmDate = dto.TaxDepartmentConfirmDate;
            document.SignatureDate = dto.SignatureDate;
            document.CryptDate = dto.CryptDate;
            document.PostServerConfirmDate = dto.PostServerConfirmDate;
            // The accept state is assigned directly from the DTO, without going through
            // `GetDocumentAcceptState`.
            document.AcceptState = dto.AcceptState;
            document.Direction = dto.Direction;
            document.CheckState = dto.CheckState;
        }

        /// <summary>
        /// The attachment identifier is replaced with the service's one, which later content and
        /// signature calls for this attachment depend on.
        /// </summary>
        protected void MapAttachFromDto(IAttachment attach, AttachmentDTO dto)
        {
            attach.Identifier = new Guid(dto.Identifier);
            attach.Name = dto.Name;
            attach.CreationDate = dto.CreationDate;
            attach.OriginalName = dto.OriginalName;
            attach.Type = dto.Type;
            attach.ContentType = dto.ContentType;
        }

        /// <summary>
        /// Sets the document identifier from the DTO, so the entity matches the service record used
        /// by the content, attachment and signature calls.
        /// </summary>
        protected void MapDirtyFromDto(IDocument document, DirtyDocumentDTO dto)
        {
            document.Identifier = new Guid(dto.Identifier);
            document.Name = dto.Name;
            document.OriginalName = dto.OriginalName;
            document.Description = dto.Description;
            document.Knd = dto.Knd;
            document.RelayTaxDepartmentCode = dto.RelayTaxDepartmentCode;
            document.TaxDepartmentCode = dto.TaxDepartmentCode;
            document.Version = dto.Version;
            document.ContentType = dto.ContentType;
            document.Order693ContentType = dto.Order693ContentType;
            // Sets the same creation date the builder already received from this DTO.
            document.CreationDate = dto.CreationDate;
            // A tax block is created and filled only when the service sends one. Otherwise the
            // document's tax is left as the builder made it.
            if (dto.Tax != null)
            {
                document.Tax = document.CreateTax()
                    .Build();
                MapTaxFromDto(document.Tax, dto.Tax);
            }
        }

        /// <summary>
        /// Copies the tax period fields as they are, with no checks on correction number or year.
        /// </summary>
        protected void MapTaxFromDto(ITax tax, TaxDTO dto)
        {
            tax.CorrectionNumber = dto.CorrectionNumber;
            tax.Knd = dto.Knd;
            tax.Name = dto.Name;
            tax.Order693PeriodCode = dto.Order693PeriodCode;
            tax.Year = dto.Year;
        }

        /// <summary>
        /// The company identifier comes from the activity's current company, not from the
        /// connection, so the service links the connection to the company being migrated.
        /// </summary>
        protected TaxConnectionDTO GetConnectionDto(IConnection connection)
        {
            return new TaxConnectionDTO
            {
                CompanyIdentifier = _company.Identifier.ToString(),
                Email = connection.Email,
                Identifier = connection.Identifier.ToString(),
                Order693Guid = connection.Order693Guid
            };
        }

        /// <summary>
        /// Identifies a route to the service by its connection identifier, KPP string and tax code.
        /// These are the same three values used later to page documents per route.
        /// </summary>
        protected TaxRouteDTO GetRouteDto(ITaxRoute route, IConnection connection)
        {
            return new TaxRouteDTO
            {
                ConnectionIdentifier = connection.Identifier.ToString(),
                KppString = route.KppString,
                TaxCode = route.TaxCode
            };
        }

        /// <summary>
        /// Converts the proxy's accept state to the local enum. The proxy's `Error` becomes
        /// `ServerError`; any value without a case throws `NotImplementedException` with the state
        /// in the message.
        /// </summary>
        protected DocumentAcceptState GetDocumentAcceptState(LANBEREL.EMTaxServiceProxy.EMTaxServiceReference.DocumentAcceptState state)
        {
            switch (state)
            {
                case EMTaxServiceProxy.EMTaxServiceReference.DocumentAcceptState.NotAccess: return DocumentAcceptState.NotAccess;
                case EMTaxServiceProxy.EMTaxServiceReference.DocumentAcceptState.Accepting: return DocumentAcceptState.Accepting;
                case EMTaxServiceProxy.EMTaxServiceReference.DocumentAcceptState.Accepted: return DocumentAcceptState.Accepted;
                case EMTaxServiceProxy.EMTaxServiceReference.DocumentAcceptState.Error: return DocumentAcceptState.ServerError;
                default: throw new NotImplementedException(string.Format("Неизвестный статус документа ФНС: {0}", state));
            }
        }

        #endregion

        #region Получение контента
        /// <summary>
        /// Downloads content in chunks into the given stream until the service reports no bytes
        /// left. The stream must be empty on entry, because after the first chunk the next offset
        /// is taken from the stream length.
        /// </summary>
        private void GetContent(System.IO.Stream content, Func<long, ContentDTO> getContent)
        {
            long offset = 0;
            bool finished = false;
            do
            {
                var dto = getContent(offset);
                content.WriteData(dto.Content);
                // The offset for the next request is how much has been written so far. For
                // example, 250 KB sent in 100 KB chunks gives offsets 0, 102400 and 204800, and
                // the third reply reports 0 remaining.
                offset = content.Length;
                // Stopping relies only on `RemainingBytesCount` reaching zero. A reply that
                // reports bytes left keeps the loop calling the service.
                finished = dto.RemainingBytesCount == 0;

            } while (!finished);

            // Rewinds the stream so whoever saves or reads the entity later starts at the first
            // byte and not at the end.
            content.Position = 0;
        }
        #endregion
    }
}
