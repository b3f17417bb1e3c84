/*
 * Migrates one company's data from a remote web service into the local database. It reads the
 * company's connections, sends each one to the service, then sends a migration request and polls
 * once a second until the service reports it complete or failed. For each connection it then pages
 * through drafts and document exchanges in packs of 20. Each pack runs in its own unit-of-work
 * scope, skips identifiers already stored, and saves only new items, with their content,
 * signatures, history and transactions. The helper methods copy DTO fields onto entities,
 * translate service enums to local ones, and pull binary content in chunks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using EMPribevioClientService = LANBEREL.EMPribevioServiceProxy.EMPribevioServiceReference.EMPribevioClientService;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    /// <summary>
    /// Base-class members used here but not declared in this class are _company, _sbisLogin,
    /// _sbisPassword, IsHalted and GetClient.
    /// </summary>
    public class PribevioExternalMigrationActivity : BaseExternalMigrationActivity
    {
        /// <summary>
        /// Gives access to the connection, document and exchange repositories that the migration
        /// reads and writes.
        /// </summary>
        protected IPribevioDalFacade _dalFacade;
        /// <summary>
        /// Creates the unit-of-work scopes; a scope is opened for the connection read and for each
        /// pack.
        /// </summary>
        protected IPribevioUoWService _uowService;
        /// <summary>
        /// Records statistics: one increment per new draft and one update per new exchange.
        /// </summary>
        protected IPribevioReportingStatisticRepository _statisticRep;
        /// <summary>
        /// Pack size for the paging loops, which keep requesting while a pack comes back full. For
        /// example, 45 items are fetched as 20, 20 and 5, so three calls are made; exactly 40 items
        /// take a third call that returns nothing.
        /// </summary>
        protected const int _packDocumentsSize = 20;

        public PribevioExternalMigrationActivity(ILoggerFacade logger, IApplicationSettingsService settings,
            IPribevioDalFacade dalFacade, IPribevioUoWService uowService, IPribevioReportingStatisticRepository statisticRep)
            : base(logger, settings)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _statisticRep = statisticRep;
        }

        #region IActivity implementation
        
        #region Execution methods
        protected override void InnerExecute(IProgressReport progress)
        {
            progress.ReportProgress("ФСС. Начало миграции...");

            IEnumerable<IConnection> connections;
            // ToList runs the query inside the scope, so the connections are already in memory
            // when the scope is disposed.
            using (_uowService.GetScope(UnitOfWork.UnitOfWorkScopeTransactionOptions.UseActive))
            { 
                connections = _dalFacade.Repositories.ConnectionRepository
                    .Query(new PribevioConnectionQueryParam { CompanyIdentifier = _company.Identifier }).ToList();
            }

            // With no connections, no service client is created and only the "not found" message
            // is reported.
            if (connections.Any()) {
                using (var client = GetClient<EMPribevioClientService>("EMPribevioClientService.asmx"))
                {
                    foreach (var connection in connections)
                    {
                        progress.ReportProgress(string.Format("ФСС. {0}. Обработка подключения...", connection.RegNumber));
                        // Every connection is registered with the service before the migration
                        // request is sent, one call per connection.
                        client.CreateConnection(GetConnectionDto(connection));
                    }

                    progress.ReportProgress("ФСС. Отправка запроса миграции...");
                    // The returned request id is the only link between this request and the status
                    // checks below.
                    var requestId = client.SendSBISMigrationRequest(_company.Identifier.ToString(),
                        _sbisLogin, _sbisPassword);
                    var IsCompleted = false;
                    // The loop waits one second before each check, so the first check comes after
                    // a second. It exits only on completion or by throwing on an error; IsHalted
                    // is not checked here.
                    do
                    {
                        Thread.Sleep(1000);

                        var status = client.CheckMigrationRequestStatus(requestId);
                        // A failed request throws, so the download phase below never runs and
                        // nothing from this request is saved.
                        if (status.HasErrors)
                        {
                            throw new Exception(string.Format("ФСС. Запрос миграции завершился с ошибкой: {0}",
                                status.ErrorDescription));
                        }

                        IsCompleted = status.IsCompleted;
                    } while (!IsCompleted);

                    // Each connection goes through two phases in turn: drafts, then exchanges.
                    foreach (var connection in connections)
                    {
                        progress.ReportProgress(string.Format("ФСС. {0}. Получение черновиков...", connection.RegNumber));

                        // skip is the offset sent to the service for the next pack; after the loop
                        // it also holds the total number of DTOs returned.
                        var skip = 0;
                        int len;
                        do
                        {
                            // Halting is checked before each pack, so packs already committed stay
                            // in the database and only later packs are skipped.
                            if (IsHalted)
                            {
                                throw new Exception("Прервано пользователем");
                            }

                            // A new scope is started for each pack and committed only after the
                            // whole pack has been processed. Commit is not reached if any download
                            // or mapping in the pack throws.
                            using (var scope = _uowService.GetScope(UnitOfWork.UnitOfWorkScopeTransactionOptions.Start))
                            {
                                var dirtyDtos = client.GetDirtyFor(_company.Identifier.ToString(), connection.Identifier.ToString(),
                                    _packDocumentsSize, skip);
                                // Asks the database which of this pack's identifiers already
                                // exist, so running again does not create duplicate drafts.
                                var existingIdentifiers = _dalFacade.Repositories.DocumentRepository
                                    .GetExistingIdentifiers(dirtyDtos.Select(d => d.Identifier))
                                    .ToList();

                                // ToList fixes the filtered set before entities are created in the
                                // same scope.
                                foreach (var dto in dirtyDtos.Where(d => !existingIdentifiers.Contains(d.Identifier)).ToList())
                                {
                                    var newDoc = _dalFacade.Repositories.DocumentRepository.CreateNewExternalMigrated()
                                        .ForConnection(connection)
                                        .CreationDate(dto.CreationDate)
                                        .Done();

                                    // Mapping sets newDoc.Identifier from the DTO, so it has to
                                    // run before the content and signature calls below, which send
                                    // that identifier to the service.
                                    MapDocumentFromDto(newDoc, dto);
                                    // The lambda gives GetContent a way to ask for the next chunk
                                    // of this document's content at a given offset.
                                    GetContent(newDoc.Content, offset => client.GetDocumentContent(newDoc.Identifier.ToString(), offset));

                                    foreach (var signDto in client.GetSignaturesForDocument(newDoc.Identifier.ToString()))
                                    {
                                        // An empty stream is passed to AddSignature; the signature
                                        // bytes are written afterwards, through newSign.Content.
                                        using (var signStream = new MemoryStream())
                                        {
                                            var newSign = newDoc.AddSignature(signStream, signDto.CertThumbprint);
                                            // This sets newSign.Identifier, which the next call
                                            // needs to request the right signature's bytes.
                                            MapSignFromDto(newSign, signDto);
                                            GetContent(newSign.Content,
                                                offset => client.GetDocumentSignatureContent(newDoc.Identifier.ToString(),
                                                                                             newSign.Identifier.ToString(), offset));
                                        }
                                    }

                                    _dalFacade.Repositories.DocumentRepository.Save(newDoc);
                                    // Counted once for each newly saved draft; drafts skipped as
                                    // existing are not counted.
                                    _statisticRep.IncrementCounter(_company, CounterType.Dirty);
                                }

                                scope.Commit();

                                // len counts every DTO returned, including ones skipped as
                                // existing, so the offset moves past them too, and the loop goes
                                // on only while a full pack of 20 came back.
                                len = dirtyDtos.Count();
                                skip += len;

                                progress.ReportProgress(string.Format("ФСС. {1}. Получено черновиков: {0}.", 
                                                                      len, connection.RegNumber));
                            }
                        } while (len == _packDocumentsSize);

                        // skip now equals the number of drafts the service returned for this
                        // connection, including any already stored.
                        progress.ReportProgress(string.Format("ФСС. {1}. Всего получено черновиков: {0}.", 
                                                              skip, connection.RegNumber));

                        progress.ReportProgress(string.Format("ФСС. {0}. Получение документооборотов...", connection.RegNumber));
                        // The offset is reset for the exchange phase, and len is reused as its
                        // loop condition.
                        skip = 0;
                        do
                        {
                            if (IsHalted)
                            {
                                throw new Exception("Прервано пользователем");
                            }

                            using (var scope = _uowService.GetScope(UnitOfWork.UnitOfWorkScopeTransactionOptions.Start))
                            {
                                var exchangeDtos = client.GetExchangesFor(_company.Identifier.ToString(), connection.Identifier.ToString(),
                                    _packDocumentsSize, skip);
                                // The duplicate check applies only to exchanges; documents nested
                                // inside an exchange's transactions are not checked on their own.
                                var existingIdentifiers = _dalFacade.Repositories.ExchangeRepository
                                    .GetExistingExchangeIdentifiers(exchangeDtos.Select(d => d.Identifier))
                                    .ToList();

                                foreach (var exchDto in exchangeDtos.Where(d => !existingIdentifiers.Contains(d.Identifier)).ToList())
                                {
                                    // No creation date is given to the builder here; the
                                    // exchange's dates come from MapExchangeFromDto.
                                    var exchange = _dalFacade.Repositories.ExchangeRepository.CreateNewExternalMigrated()
                                        .ForConnection(connection)
                                        .Done();

                                    // This sets exchange.Identifier, which the history,
                                    // transaction and document calls below send to the service.
                                    MapExchangeFromDto(exchange, exchDto);

                                    foreach (var historyDto in client.GetHistoryForExchange(exchange.Identifier.ToString()))
                                    {
                                        exchange.AddHistoryRecord(historyDto.Action, historyDto.Date, historyDto.Details);
                                    }

                                    foreach (var tranDto in client.GetTransactionFor(exchange.Identifier.ToString()))
                                    {
                                        // The type is converted here for AddTransaction and again
                                        // inside MapTransactionFromDto. The mapping also sets
                                        // tran.Identifier, which the document request below uses.
                                        var tran = exchange.AddTransaction(GetTransactionTypeType(tranDto.Type));
                                        MapTransactionFromDto(tran, tranDto);

                                        foreach (var docDto in client.GetDocumentsForTransaction(exchange.Identifier.ToString(),
                                                                                                 tran.Identifier.ToString()))
                                        {
                                            // Transaction documents are built the same way as
                                            // drafts: map, fetch content, then add signatures, in
                                            // that order so the identifiers are set before use.
                                            var newDoc = _dalFacade.Repositories.DocumentRepository.CreateNewExternalMigrated()
                                                .ForConnection(connection)
                                                .CreationDate(docDto.CreationDate)
                                                .Done();

                                            MapDocumentFromDto(newDoc, docDto);
                                            GetContent(newDoc.Content,
                                                offset => client.GetDocumentContent(newDoc.Identifier.ToString(), offset));

                                            foreach (var signDto in client.GetSignaturesForDocument(newDoc.Identifier.ToString()))
                                            {
                                                using (var signStream = new MemoryStream())
                                                {
                                                    var newSign = newDoc.AddSignature(signStream, signDto.CertThumbprint);
                                                    MapSignFromDto(newSign, signDto);
                                                    GetContent(newSign.Content,
                                                        offset => client.GetDocumentSignatureContent(newDoc.Identifier.ToString(),
                                                                                                     newSign.Identifier.ToString(), offset));
                                                }
                                            }

                                            // The document is attached to its transaction and
                                            // saved as part of the exchange, not on its own.
                                            tran.AddDocument(newDoc);
                                        }


                                    }

                                    // The exchange is saved once, with everything it now holds,
                                    // and the statistic is updated once for each new exchange.
                                    _dalFacade.Repositories.ExchangeRepository.Save(exchange);
                                    _statisticRep.UpdateOnGetNewExchange(exchange);
                                }

                                scope.Commit();

                                // As with drafts, the count includes skipped exchanges, so paging
                                // moves past existing ones.
                                len = exchangeDtos.Count();
                                skip += len;

                                progress.ReportProgress(string.Format("ФСС. {1}. Получено документооборотов: {0}.",
                                                                     len, connection.RegNumber));

                            }
                        } while (len == _packDocumentsSize);

                        progress.ReportProgress(string.Format("ФСС. {1}. Всего получено документооборотов: {0}.",
                                                              skip, connection.RegNumber));
                    }
                }

                progress.ReportProgress("ФСС. Миграция завершена.");
            }
            else
            {
                progress.ReportProgress("ФСС. Подключения не найдены.");
            }
        }

        #region Map methods
        /// <summary>
        /// Copies the transaction fields. new Guid throws if dto.Identifier is null or not in a
        /// GUID format, which aborts the pack's scope before commit.
        /// </summary>
        protected void MapTransactionFromDto(ITransaction tran, EMPribevioServiceProxy.EMPribevioServiceReference.PribevioTransactionDTO dto)
        {
            tran.CreateDate = dto.CreateDate;
            tran.Direction = dto.Direction;
            tran.FromEmail = dto.FromEmail;
            tran.FromRegNumber = dto.FromRegNumber;
            tran.Identifier = new Guid(dto.Identifier);
            tran.IsSignaturesOk = dto.IsSignaturesOk;
            tran.ReceiveDate = dto.ReceiveDate;
            tran.RemoteTransferId = dto.RemoteTransferId;
            tran.SendDate = dto.SendDate;
            tran.Status = dto.Status;
            tran.Subject = dto.Subject;
            tran.ToEmail = dto.ToEmail;
            tran.ToRegNumber = dto.ToRegNumber;
            tran.Type = GetTransactionTypeType(dto.Type);
            tran.Viewed = dto.Viewed;
        }
        /// <summary>
        /// Copies the exchange fields; the quarter goes through GetPeriod, so an unknown period
        /// value throws here.
        /// </summary>
        protected void MapExchangeFromDto(IDocumentExchange exchange, EMPribevioServiceProxy.EMPribevioServiceReference.PribevioExchangeDTO dto)
        {
            exchange.Comment = dto.Comment;
            exchange.CreateDate = dto.CreateDate;
            exchange.ExchangeID = dto.ExchangeID;
            exchange.FinishDate = dto.FinishDate;
            exchange.Identifier = new Guid(dto.Identifier);
            exchange.IsSignaturesOk = dto.IsSignaturesOk;
            exchange.Quart = GetPeriod(dto.Quart);
            exchange.StartDate = dto.StartDate;
            exchange.Status = dto.Status;
            exchange.Viewed = dto.Viewed;
            exchange.Year = dto.Year;
        }

        /// <summary>
        /// Copies the signature fields, including the thumbprint already passed to AddSignature,
        /// and replaces the signature's identifier with the service's one.
        /// </summary>
        protected void MapSignFromDto(ISignature sign, LANBEREL.EMPribevioServiceProxy.EMPribevioServiceReference.PribevioSignatureDTO dto)
        {
            sign.CertificateNote = dto.CertificateNote;
            sign.CertThumbprint = dto.CertThumbprint;
            sign.Identifier = new Guid(dto.Identifier);
            sign.Note = dto.Note;
            sign.Verified = dto.Verified;
        }

        /// <summary>
        /// Copies the document fields; CreationDate is set again here after the builder has already
        /// set it from the same DTO value.
        /// </summary>
        protected void MapDocumentFromDto(IDocument doc, LANBEREL.EMPribevioServiceProxy.EMPribevioServiceReference.PribevioDocumentDTO dto)
        {
            doc.CheckState = dto.CheckState;
            doc.CorrectionNumber = dto.CorrectionNumber;
            doc.CreationDate = dto.CreationDate;
            doc.FileName = dto.FileName;
            doc.Identifier = new Guid(dto.Identifier);
            doc.Quart = GetPeriod(dto.Quart);
            doc.Type = dto.Type;
            doc.Version = dto.Version;
            doc.Viewed = dto.Viewed;
            doc.Year = dto.Year;
        }

        /// <summary>
        /// The company identifier comes from the base-class _company, not from the connection; both
        /// identifiers are sent as strings.
        /// </summary>
        protected EMPribevioServiceProxy.EMPribevioServiceReference.PribevioConnectionDTO GetConnectionDto(IConnection connection)
        {
            return new EMPribevioServiceProxy.EMPribevioServiceReference.PribevioConnectionDTO
            { 
                CompanyIdentifier = _company.Identifier.ToString(), Email = connection.Email,
                Identifier = connection.Identifier.ToString(), RegNumber = connection.RegNumber
            };
        }
        #endregion


        /// <summary>
        /// Maps the service's period number to the local cumulative period: First becomes
        /// OneQuarter, Second HalfYear, Third NineMonths and Fourth Year. A null period returns
        /// null, and any other value throws NotImplementedException, which aborts the current pack.
        /// </summary>
        protected PribevioReportingPeriodType? GetPeriod(EMPribevioServiceProxy.EMPribevioServiceReference.PribevioReportingPeriodType? period)
        {
            if (period != null)
            {
                switch (period.Value)
                {
                    case EMPribevioServiceProxy.EMPribevioServiceReference.PribevioReportingPeriodType.First: return PribevioReportingPeriodType.OneQuarter;
                    case EMPribevioServiceProxy.EMPribevioServiceReference.PribevioReportingPeriodType.Second: return PribevioReportingPeriodType.HalfYear;
                    case EMPribevioServiceProxy.EMPribevioServiceReference.PribevioReportingPeriodType.Third: return PribevioReportingPeriodType.NineMonths;
                    case EMPribevioServiceProxy.EMPribevioServiceReference.PribevioReportingPeriodType.Fourth: return PribevioReportingPeriodType.Year;
                    default: throw new NotImplementedException(string.Format("Неизвестный период {0}", period));
                }
            }

            return null;
        }

        /// <summary>
        /// Each service transaction type maps to the local type with the same name; any other value
        /// throws NotImplementedException.
        /// </summary>
        protected TransactionType GetTransactionTypeType(EMPribevioServiceProxy.EMPribevioServiceReference.TransactionType type)
        {
            switch (type)
            {
                case EMPribevioServiceProxy.EMPribevioServiceReference.TransactionType.DocForApprove: return TransactionType.DocForApprove;
                case EMPribevioServiceProxy.EMPribevioServiceReference.TransactionType.Notification: return TransactionType.Notification;
                case EMPribevioServiceProxy.EMPribevioServiceReference.TransactionType.Ticket: return TransactionType.Ticket;
                case EMPribevioServiceProxy.EMPribevioServiceReference.TransactionType.FSSD_ApprovalReply: return TransactionType.FSSD_ApprovalReply;
                case EMPribevioServiceProxy.EMPribevioServiceReference.TransactionType.FSSD_Request: return TransactionType.FSSD_Request;
                case EMPribevioServiceProxy.EMPribevioServiceReference.TransactionType.FSSD_RequestReply: return TransactionType.FSSD_RequestReply;
                case EMPribevioServiceProxy.EMPribevioServiceReference.TransactionType.PackageReply: return TransactionType.PackageReply;
                default: throw new NotImplementedException(string.Format("Неизвестный тип транзакции {0}", type));
            }
        }

        /// <summary>
        /// Fills content by calling getContent with the offset that has been reached so far, until
        /// the service reports no bytes remaining. The offset is read from the stream's length
        /// after each write. For example, 10000 bytes served in 4096-byte chunks are fetched at
        /// offsets 0, 4096 and 8192, and the last reply has 1808 bytes with a remaining count of 0.
        /// </summary>
        private void GetContent(Stream content, Func<long, EMPribevioServiceProxy.EMPribevioServiceReference.ContentDTO> getContent)
        {
            long offset = 0;
            bool eof = false;
            do
            {
                var cDto = getContent(offset);
                content.WriteData(cDto.Content);
                offset = content.Length;

                // Only a remaining count of exactly zero ends the loop, so an empty chunk with a
                // nonzero remaining count leads to another request at the same offset.
                eof = (cDto.RemainingBytesCount == 0);
            } while (!eof);
            // The position is reset so that later readers of the stream start at its first byte.
            content.Position = 0;
        }

        #endregion
        #endregion
    }
}
