/*
 * Copies a company's FSGS data from a remote .asmx client service into the local store.
 * InnerExecute reads the company's connections in a unit-of-work scope and registers each
 * connection and its department with the remote service. It then sends a migration request and
 * polls it every second until it completes or reports an error. After that it pages through drafts
 * and then exchanges for each connection in batches of 15, each batch in its own new transaction,
 * skipping identifiers already stored. GetDocument, GetContent and the Map helpers build the new
 * entities from DTOs, converting enums by integer value.
 */
using System;
using System.Linq;
using System.ServiceModel;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.EMFsgsServiceProxy.EMFsgsServiceReference;
using System.IO;
using LANBEREL.Utility.Extensions;
using LANBEREL.Fsgs.Repository.Enums;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Enums;
using System.Threading;
using System.Collections.Generic;
using TransactionDirection = TORDALOR.FSGS.DAL.Enums.TransactionDirection;
using TransactionStatus = TORDALOR.FSGS.DAL.Enums.TransactionStatus;
using DocumentExchangeStatus = TORDALOR.FSGS.DAL.Enums.DocumentExchangeStatus;
using SignatureType = LANBEREL.FSGS.DAL.Enums.SignatureType;
using DocumentType = LANBEREL.Fsgs.Repository.Enums.DocumentType;
using ContentType = LANBEREL.Fsgs.Repository.Enums.ContentType;
using PackageVersion = LANBEREL.Fsgs.DAL.Enums.PackageVersion;
using EMFsgsServiceReference = LANBEREL.EMFsgsServiceProxy.EMFsgsServiceReference;
using LANBEREL.Fsgs.LogicLayer.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    /// <summary>
    /// Внешняя миграция ФСГС
    /// </summary>
    public class FsgsExternalMigrationActivity : BaseExternalMigrationActivity
    {
        /// <summary>
        /// Reaches the connection, document and exchange repositories; each call through it here
        /// runs inside a scope opened from _uowService.
        /// </summary>
        protected IFsgsDalFacade _dalFacade;
        /// <summary>
        /// Source of unit-of-work scopes: a plain scope for reading connections, and a RequiredNew
        /// scope per page so each page commits on its own.
        /// </summary>
        protected IFsgsUoWService _uowService;
        /// <summary>
        /// Migration statistics: a counter is incremented once per newly saved draft, and an update
        /// runs once per newly saved exchange.
        /// </summary>
        protected IFsgsReportingStatisticRepository _statisticRep;

        /// <summary>
        /// Page size for draft and exchange requests. A page returning exactly this many items
        /// triggers another request, so a shorter page ends the loop for that connection. Example:
        /// 32 drafts give pages of 15, 15 and 2, which is three requests. 30 drafts give 15, 15 and
        /// 0, also three requests, the last one empty.
        /// </summary>
        protected const int _packDocumentsSize = 15;

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="logger">Журналировалник</param>
        /// <param name="settings">Сервис настроек приложения</param>
        /// <param name="dalFacade"></param>
        /// <param name="uowService"></param>
        /// <param name="statisticRep"></param>
        public FsgsExternalMigrationActivity(ILoggerFacade logger, IApplicationSettingsService settings, 
            IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IFsgsReportingStatisticRepository statisticRep)
            : base(logger, settings)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _statisticRep = statisticRep;
        }

        /// <summary>
        /// Внутренняя функция для выполнения активности
        /// </summary>
        /// <param name="progress">Индикатор прогресса выполнения</param>
        protected override void InnerExecute(IProgressReport progress)
        {
            progress.ReportProgress("ФСГС. Начало миграции...");

            // The empty list is replaced inside the scope; ToList forces the query to run while
            // the scope is still open.
            IEnumerable<IConnection> connections = new List<IConnection>();
            using (_uowService.GetScope())
            {
                connections = _dalFacade.Repositories.ConnectionRepository.Query(
                    new FsgsConnectionQueryParam()
                    {
                        CompanyIdentifiers = new[] { _company.Identifier }
                    }).ToList();
            }

            // With no connections nothing is sent to the remote service, and only the "not found"
            // message is reported.
            if (connections.Any())
            {
                // The same client serves registration, the migration request and both paging
                // passes, and it is disposed only after all of them.
                using (var service = GetClient<EMFsgsClientService>("EMFsgsClientService.asmx"))
                {
                    //создание подключений и подразделений в источнике
                    foreach (var connection in connections)
                    {
                        progress.ReportProgress($"ФСГС. {connection.Okpo}. Обработка подключения...");
                        // Runs for every connection before the migration request, so the request
                        // is sent only after all connections and departments have been passed to
                        // the service.
                        service.CreateConnection(GetConnectionDto(connection), GetDepartmentDto(connection.Department));
                    }

                    progress.ReportProgress("ФСГС. Отправка запроса миграции...");
                    // Credentials come from base-class fields; the returned requestId is the only
                    // key used for status polling.
                    string requestId = service.SendSBISMigrationRequest(_company.Identifier.ToString(), _sbisLogin, _sbisPassword);

                    //проверяем выполнение запроса на миграцию в источнике
                    bool isRequestCompleted = false;
                    // The one-second pause comes before each check, so at least a second passes
                    // even when the request finishes at once. The loop ends only when IsCompleted
                    // is true or an exception is thrown.
                    do
                    {
                        Thread.Sleep(1000);

                        MigrationRequestInfoDTO info = service.CheckMigrationRequestStatus(requestId);
                        // Errors are checked before completion, so an answer with both HasErrors
                        // and IsCompleted set throws.
                        if(info.HasErrors)
                            throw new Exception($"ФСГС. Запрос миграции завершился с ошибкой: {info.ErrorDescription}");

                        isRequestCompleted = info.IsCompleted;
                    }
                    while (!isRequestCompleted);
                    
                    // Сообщения
                    foreach (var connection in connections)
                    {
                        progress.ReportProgress($"ФСГС. {connection.Okpo}. Получение черновиков...");
                        // NowProccessFrom is the offset of the next page. It ends as the total
                        // returned for the connection, including drafts skipped as already stored.
                        int NowProccessFrom = 0;
                        int NowProccessCount = 0;
                        do
                        {
                            // Checked once per page, so a halt takes effect between batches, and
                            // pages committed before it stay saved.
                            if (IsHalted)
                                throw new Exception("Прервано пользователем.");

                            // RequiredNew gives each page its own transaction, so a failure in one
                            // page does not undo pages already committed. The remote fetch runs
                            // inside the scope as well.
                            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredNew))
                            {
                                var docs = service.GetDirtyFor(
                                              _company.Identifier.ToString(), 
                                              connection.Identifier.ToString(), 
                                              _packDocumentsSize,
                                              NowProccessFrom);

                                // Only this page's identifiers are looked up, so a repeated run
                                // skips drafts saved earlier. ToList runs the lookup once before
                                // filtering.
                                var existingIdentifiers = _dalFacade.Repositories.DocumentRepository.GetExistingIdentifiers(docs.Select(d => d.Identifier)).ToList();
                                foreach (var docDto in docs.Where(d => !existingIdentifiers.Contains(d.Identifier)).ToList())
                                {
                                    // Makes further remote calls for content, attachments and
                                    // signatures before the draft is saved.
                                    var newDoc = GetDocument(docDto, connection, service);

                                    _dalFacade.Repositories.DocumentRepository.Save(newDoc);

                                    // Учет миграции - Количество запросов данных из ФСГС
                                    _statisticRep.IncrementCounter(connection, CounterType.Dirty);
                                }

                                scope.Commit();
                                
                                // Counts every returned draft, skipped ones included, so the
                                // offset moves past already stored items as well.
                                NowProccessCount = docs.Count();
                                NowProccessFrom += NowProccessCount;

                                progress.ReportProgress($"ФСГС. {connection.Okpo}. Получено черновиков: {NowProccessCount}.");
                            }
                        } 
                        while (NowProccessCount == _packDocumentsSize);

                        progress.ReportProgress($"ФСГС. {connection.Okpo}. Всего получено черновиков: {NowProccessFrom}.");
                    }

                    // Документооборот
                    foreach (var connection in connections)
                    {
                        progress.ReportProgress($"ФСГС. {connection.Okpo}. Получение документооборотов...");
                        int NowProccessFrom = 0;
                        int NowProccessCount = 0;
                        do
                        {
                            if (IsHalted)
                                throw new Exception("Прервано пользователем.");

                            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiredNew))
                            {
                                // Paged exactly like drafts: offset NowProccessFrom, page size
                                // _packDocumentsSize.
                                var exchanges = service.GetExchangesFor(
                                                           _company.Identifier.ToString(),
                                                           connection.Identifier.ToString(),
                                                           _packDocumentsSize,
                                                           NowProccessFrom);

                                var existingIdentifiers = _dalFacade.Repositories.ExchangeRepository.GetExistingExchangeIdentifiers(exchanges.Select(d => d.Identifier)).ToList();
                                foreach (var exchange in exchanges.Where(d => !existingIdentifiers.Contains(d.Identifier)).ToList())
                                {
                                    // A fresh exchange bound to the connection; its identifier is
                                    // overwritten by the mapping on the next lines.
                                    var newExchange = _dalFacade.Repositories.ExchangeRepository.CreateNewExternalMigrated().Done();
                                    newExchange.Connection = connection;
                                    // Must run before the remote calls below, because they pass
                                    // newExchange.Identifier, which the mapping takes from the
                                    // DTO.
                                    MapExchangeFromDto(newExchange, exchange);

                                    var historyRecords = service.GetHistoryForExchange(newExchange.Identifier.ToString());
                                    foreach (var record in historyRecords)
                                        newExchange.AddHistoryRecord(record.Action, record.Date, record.Details);

                                    var attributes = service.GetExchangeAttributes(newExchange.Identifier.ToString());
                                    foreach (var attr in attributes)
                                        newExchange.AddAttribute(attr.Type, attr.Value);

                                    foreach (var transDto in service.GetTransactionsFor(newExchange.Identifier.ToString()))
                                    {
                                        // Type and direction are converted by casting through int,
                                        // which relies on matching numeric values between the
                                        // service enums and the local ones. MapTransactionFromDto
                                        // sets both again with the same casts.
                                        var newTrans = newExchange.AddTransaction((Fsgs.DAL.Enums.TransactionType)(int)transDto.Type, (TransactionDirection)(int)transDto.Direction);
                                        MapTransactionFromDto(newTrans, transDto);

                                        // Documents are looked up by exchange identifier,
                                        // transaction type and creation date, since no transaction
                                        // identifier is passed.
                                        var docs = service.GetDocumentsForTransaction(
                                                           newExchange.Identifier.ToString(),
                                                           transDto.Type,
                                                           transDto.CreateDate);

                                        foreach (var docDto in docs)
                                        {
                                            var newDoc = GetDocument(docDto, connection, service);
                                            newTrans.AddDocument(newDoc);
                                        }
                                    }

                                    // The exchange is saved as one unit, with its history,
                                    // attributes, transactions and their documents; statistics are
                                    // then updated once for it.
                                    _dalFacade.Repositories.ExchangeRepository.Save(newExchange);

                                    _statisticRep.UpdateOnGetNewExchange(newExchange);
                                }

                                scope.Commit();

                                // As in the draft loop, skipped exchanges count too, so a full
                                // page of already stored exchanges still requests the next page.
                                NowProccessCount = exchanges.Count();
                                NowProccessFrom += NowProccessCount;

                                progress.ReportProgress($"ФСГС. {connection.Okpo}. Получено документооборотов: {NowProccessCount}.");
                            }

                        } 
                        while (NowProccessCount == _packDocumentsSize);

                        progress.ReportProgress($"ФСГС. {connection.Okpo}. Всего получено документооборотов: {NowProccessFrom}.");
                    }

                    progress.ReportProgress("ФСГС. Миграция завершена.");
                }
            }
            else
                progress.ReportProgress("ФСГС. Подключения не найдены.");
        }

        /// <summary>
        /// Builds an unsaved document for the connection, with its content, attachments, attachment
        /// signatures and own signatures, all fetched from the client. Mapping must come first,
        /// because every remote call here passes newDoc.Identifier or newAttach.Identifier, which
        /// MapDocumentFromDto takes from the DTO. The caller either saves the result or adds it to
        /// a transaction.
        /// </summary>
        protected IDocument GetDocument(FsgsDocumentDTO docDto, IConnection connection, EMFsgsClientService client)
        {
            //Документ
            var newDoc = _dalFacade.Repositories.DocumentRepository.CreateNewExternalMigrated().ForConnection(connection).Done();

            MapDocumentFromDto(newDoc, docDto);
            //Контент документа
            GetContent(newDoc.Content, offset => client.GetDocumentContent(newDoc.Identifier.ToString(), offset));

            // Прикрепления
            var attachments = new List<IDocument>();
            // Attachments are collected in a local list and assigned to the document together
            // after the loop.
            foreach (var attachDto in client.GetAttachmentsForDocument(newDoc.Identifier.ToString()))
            {
                var newAttach = _dalFacade.Repositories.DocumentRepository.CreateNewExternalMigrated().ForConnection(connection).Done();

                MapDocumentFromDto(newAttach, attachDto);
                //Контент прикрепления            
                GetContent(newAttach.Content, offset => client.GetAttachmentContent(newDoc.Identifier.ToString(), newAttach.Identifier.ToString(), offset));

                // Подписи к прикреплению
                foreach (var attachSignDto in client.GetSignaturesForAttachment(newDoc.Identifier.ToString(), newAttach.Identifier.ToString()))
                {
                    // AddSignature receives an empty MemoryStream; the signature bytes are then
                    // written through newAttachSign.Content by GetContent, inside this using block
                    // before the stream is disposed.
                    using (var stream = new MemoryStream())
                    {
                        // The thumbprint given here is set again from the same DTO field by
                        // MapSignFromDto.
                        var newAttachSign = newAttach.AddSignature(stream, attachSignDto.CertificateThumbprint);

                        MapSignFromDto(newAttachSign, attachSignDto);
                        // The chunk request names the document, the attachment and the certificate
                        // thumbprint, so the thumbprint must already be set on newAttachSign, as
                        // it is by the two calls above.
                        GetContent(newAttachSign.Content, offset => client.GetAttachmentSignatureContent
                            (newDoc.Identifier.ToString(), newAttach.Identifier.ToString(), newAttachSign.CertificateThumbprint, offset));
                    }

                }

                attachments.Add(newAttach);
            }
            // Replaces the Attachments value with the complete list in one assignment.
            newDoc.Attachments = attachments;

            // Подписи к документу
            foreach (var docSignDto in client.GetSignaturesForDocument(newDoc.Identifier.ToString()))
            {
                using (var stream = new MemoryStream())
                {
                    // As with attachment signatures, the stream starts empty and the content
                    // arrives through GetContent below.
                    var newDocSign = newDoc.AddSignature(stream, docSignDto.CertificateThumbprint);

                    MapSignFromDto(newDocSign, docSignDto);
                    // Request keyed by document identifier and certificate thumbprint, both set
                    // before this call.
                    GetContent(newDocSign.Content, offset => client.GetDocumentSignatureContent(newDoc.Identifier.ToString(), newDocSign.CertificateThumbprint, offset));
                }
            }

            return newDoc;

        }

        /// <summary>
        /// Copies every transaction field from the DTO. Enum fields are cast through int. new Guid
        /// throws if RelatedExchangeidentifier is null or not a valid GUID string, which ends the
        /// migration with that page rolled back.
        /// </summary>
        protected void MapTransactionFromDto(ITransaction transaction, FsgsTransactionDTO dto)
        {
            transaction.Content = dto.Content;
            transaction.CreateDate = dto.CreateDate;
            transaction.Direction = (TransactionDirection)(int)dto.Direction;
            transaction.FromEmail = dto.FromEmail;
            transaction.FromRegNumber = dto.FromRegNumber;
            transaction.IsSignaturesOk = dto.IsSignaturesOk;
            transaction.PackageName = dto.PackageName;
            transaction.PackageVersion = (PackageVersion)(int)dto.PackageVersion;
            transaction.ReceiveDate = dto.ReceiveDate;
            transaction.RelatedExchangeidentifier = new Guid(dto.RelatedExchangeidentifier);
            transaction.RemoteTransferId = dto.RemoteTransferId;
            transaction.SendDate = dto.SendDate;
            transaction.Status = (TransactionStatus)(int)dto.Status;
            transaction.Subject = dto.Subject;
            transaction.ToEmail = dto.ToEmail;
            transaction.ToRegNumber = dto.ToRegNumber;
            transaction.Type = (Fsgs.DAL.Enums.TransactionType)(int)dto.Type;
            transaction.Viewed = dto.Viewed;
            transaction.Warning = dto.Warning;
        }

        /// <summary>
        /// Overwrites the identifier given on creation with the parsed DTO identifier; the later
        /// history, attribute and transaction calls depend on it. Status and Type are cast through
        /// int.
        /// </summary>
        protected void MapExchangeFromDto(IDocumentExchange exchange, FsgsExchangeDTO dto)
        {
            exchange.Category = dto.Category;
            exchange.Comment = dto.Comment;
            exchange.CreateDate = dto.CreateDate;
            exchange.Description = dto.Description;
            exchange.ExchangeID = dto.ExchangeID;
            exchange.FinishDate = dto.FinishDate;
            exchange.Identifier = new Guid(dto.Identifier);
            exchange.IsArchive = dto.IsArchive;
            exchange.StartDate = dto.StartDate;
            exchange.Status = (DocumentExchangeStatus)(int)dto.Status;
            exchange.Type = (Fsgs.DAL.Enums.ExchangeType)(int)dto.Type;
            exchange.Viewed = dto.Viewed;
            exchange.Warning = dto.Warning;
        }

        /// <summary>
        /// Sign type goes through GetSignType, which throws for any service value it does not list.
        /// </summary>
        protected void MapSignFromDto(ISignature sign, FsgsSignatureDTO dto)
        {
            sign.CertificateNote = dto.CertificateNote;
            sign.CertificateThumbprint = dto.CertificateThumbprint;
            sign.Note = dto.Note;
            sign.Type = GetSignType(dto.Type);
            sign.Verified = dto.Verified;
        }

        /// <summary>
        /// The document identifier comes from the DTO, so local and remote identifiers match. Type
        /// goes through GetDocumentType, which throws on an unlisted value, while ContentType is a
        /// plain int cast.
        /// </summary>
        protected void MapDocumentFromDto(IDocument document, FsgsDocumentDTO dto)
        {
            document.CheckState = dto.CheckState;
            document.ContentType = (ContentType)(int)dto.ContentType;
            document.CreateDate = dto.CreateDate;
            document.Description = dto.Description;
            document.FileName = dto.FileName;
            document.Identifier = new Guid(dto.Identifier);
            document.InDocFlowId = dto.InDocFlowId;
            document.IsDirty = dto.IsDirty;
            document.IsSignaturesOk = dto.IsSignaturesOk;
            document.PeriodCode = dto.PeriodCode;
            document.Type = GetDocumentType(dto.Type);
            document.Viewed = dto.Viewed;
            document.Year = dto.Year;
        }

        /// <summary>
        /// The department identifier becomes a string; the other values are copied without
        /// conversion.
        /// </summary>
        protected FsgsDepartmentDTO GetDepartmentDto(IDepartment department) =>
            new FsgsDepartmentDTO()
            {
                Email = department.Email,
                Identifier = department.Identifier.ToString(),
                Name = department.Name,
                PackageVersion = department.PackageVersion,
                RegNumber = department.RegNumber,
                TimeZone = department.TimeZone,
                WorkMode = department.WorkMode
            };

        /// <summary>
        /// CompanyIdentifier comes from the current _company, not from the connection.
        /// </summary>
        protected FsgsConnectionDTO GetConnectionDto(IConnection connection) =>
            new FsgsConnectionDTO()
            {
                CompanyIdentifier = _company.Identifier.ToString(),
                Email = connection.Email,
                Identifier = connection.Identifier.ToString(),
                Okpo = connection.Okpo
            };

        /// <summary>
        /// Maps each service document type to the local value of the same name, one case at a time.
        /// An unlisted value throws NotImplementedException, and InnerExecute does not catch it, so
        /// the migration stops.
        /// </summary>
        protected DocumentType GetDocumentType(EMFsgsServiceReference.DocumentType type)
        {
            switch (type)
            {
                case EMFsgsServiceReference.DocumentType.TransferAct: return DocumentType.TransferAct;
                case EMFsgsServiceReference.DocumentType.NotificationOfInternalError: return DocumentType.NotificationOfInternalError;
                case EMFsgsServiceReference.DocumentType.NReport: return DocumentType.NReport;
                case EMFsgsServiceReference.DocumentType.FirstReport: return DocumentType.FirstReport;
                case EMFsgsServiceReference.DocumentType.SecondReport: return DocumentType.SecondReport;
                case EMFsgsServiceReference.DocumentType.BirReport: return DocumentType.BirReport;
                case EMFsgsServiceReference.DocumentType.VedSvMod: return DocumentType.VedSvMod;
                case EMFsgsServiceReference.DocumentType.IncomeVat: return DocumentType.IncomeVat;
                case EMFsgsServiceReference.DocumentType.CWorker: return DocumentType.CWorker;
                case EMFsgsServiceReference.DocumentType.FGWorker: return DocumentType.FGWorker;
                case EMFsgsServiceReference.DocumentType.PFSpecial: return DocumentType.PFSpecial;
                case EMFsgsServiceReference.DocumentType.FSRAR211: return DocumentType.FSRAR211;
                case EMFsgsServiceReference.DocumentType.FSRAR212: return DocumentType.FSRAR212;
                case EMFsgsServiceReference.DocumentType.FSRAR221: return DocumentType.FSRAR221;
                case EMFsgsServiceReference.DocumentType.PFSchema: return DocumentType.PFSchema;
                case EMFsgsServiceReference.DocumentType.Unknown: return DocumentType.Unknown;
                default: throw new NotImplementedException($"Неизвестный тип документа ФСГС: {type}");
            }
        }

        /// <summary>
        /// Here the names differ: SignFh maps to Fsgs and SignDoc to Respondent. Any other value
        /// throws.
        /// </summary>
        protected SignatureType GetSignType(EMFsgsServiceReference.SignatureType type)
        {
            switch (type)
            {
                case EMFsgsServiceReference.SignatureType.Unknown: return SignatureType.Unknown;
                case EMFsgsServiceReference.SignatureType.SignFh: return SignatureType.Fsgs;
                case EMFsgsServiceReference.SignatureType.SignDoc: return SignatureType.Respondent;
                default: throw new NotImplementedException($"Неизвестный тип подписи ФСГС: {type}");
            }
        }

        /// <summary>
        /// Downloads content in chunks. Each call asks for data from the current offset, writes the
        /// chunk with WriteData, takes the stream length as the next offset and stops once
        /// RemainingBytesCount is 0. Example: a 5096-byte file sent as 4096 then 1000 bytes: the
        /// first call at offset 0 reports 1000 remaining, and the second call at offset 4096
        /// reports 0.
        /// </summary>
        private void GetContent(Stream content, Func<long, ContentDTO> getContent)
        {
            long offset = 0;
            bool isFinished = false;
            do
            {
                var docContent = getContent(offset);

                content.WriteData(docContent.Content);

                // Taking the offset from the stream length counts every byte written so far,
                // including any already in the stream before the first call.
                offset = content.Length;
                isFinished = docContent.RemainingBytesCount == 0;
            }
            while (!isFinished);
            // Rewinds the stream so later readers of Content start at its first byte.
            content.Position = 0;
        }
    }
}
