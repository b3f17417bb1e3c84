/*
 * Synchronizes tax documents, company connection data and routes between the local data layer and
 * a remote WCF sync service. Authenticate signs a server challenge and checks the client version;
 * after that, every call goes through the shared proxy in _wcfClient. Mappers turn local entities
 * into DTOs and back. Multi-step uploads follow a start, append, end sequence keyed by the integer
 * code the start call returns, with large content read in offset-based portions by GetContent and
 * sent through SendContent. The methods returning OperationStatus catch exceptions, log them and
 * report failure, and SendExchange, UpdateExchange and UpdateTransactionsForExchange also replace
 * a faulted proxy through ReconnectOnFault.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Synchronization;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Utility.Extensions;
using TORDALOR.Utility.Misc;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.TaxSyncServiceProxy;
using LANBEREL.TaxSyncServiceProxy.TaxSyncService;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Streams;
using ContentDTO = LANBEREL.TaxSyncServiceProxy.TaxSyncService.ContentDTO;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{

    /// <summary>
    /// Клиент синхронизации. Работает при помощи WCF Сервера.
    /// </summary>
    public class WCFSyncClient : BaseWCFSyncClient<TaxSyncWCFServiceClient, ITaxSyncWCFService>, ISynchronizationClient, IDisposable, IAuthenticatedSyncClient
    {
        /// <summary>
        /// Stateless-looking mappers created once in the constructor and reused by every call; each
        /// pairs a local entity type with its service DTO.
        /// </summary>
        private ConnectionInfoMapper _connectionMapper;
        private DocumentDtoMapper _documentMapper;
        private AttachmentDTOMapper _attachmentMapper;
        private SignatureDTOMapper _signMapper;
        private MessageDTOMapper _messageMapper;
        private TaxDTOMapper _taxMapper;
        private RouteDTOMapper _routeMapper;
        private HistoryDTOMapper _historyMapper;
        /// <summary>
        /// Receives the full exception text of every failed operation, and of a failed re-login in
        /// ReconnectOnFault.
        /// </summary>
        private readonly ILoggerFacade _logger;
        private readonly ITaxReportingStatisticRepository _reportingStatistic;
        /// <summary>
        /// Gives access to the repositories; used to create documents for incoming exchanges and to
        /// create, look up and save related messages.
        /// </summary>
        private readonly ITaxDalFacade _dalFacade;
        private readonly ITaxUoWService _uowService;
        /// <summary>
        /// Signs the server's authentication challenge; only Authenticate calls it.
        /// </summary>
        private readonly SignDelegate _signDelegate;

        /// <summary>
        /// The base class keeps the proxy factory, the own certificate and the client version,
        /// which Authenticate and ReconnectOnFault read back as _wcfProxyAccessor, _selfCert and
        /// _clientVersion.
        /// </summary>
        public WCFSyncClient(Func<IWCFProxyHelper<TaxSyncWCFServiceClient, ITaxSyncWCFService>> wcfClientAccessor, SignDelegate signDelegate, ILoggerFacade logger, X509Certificate2 selfCertificate, ITaxDalFacade dalFacade, ITaxUoWService uowService, ITaxReportingStatisticRepository reportingStatistic, Version clientVersion)
            : base(wcfClientAccessor, selfCertificate, clientVersion)
        {
            _logger = logger;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingStatistic = reportingStatistic;
            _signDelegate = signDelegate;

            _connectionMapper = new ConnectionInfoMapper();
            // The document mapper gets a factory that creates a new repository document bound to a
            // given route, so incoming exchanges become new local documents for that route.
            _documentMapper = new DocumentDtoMapper(r => _dalFacade.Repositories.DocumentRepository.CreateNew().ForRoute(r).Done());
            _attachmentMapper = new AttachmentDTOMapper();
            _signMapper = new SignatureDTOMapper();
            _messageMapper = new MessageDTOMapper();
            _taxMapper = new TaxDTOMapper();
            _routeMapper = new RouteDTOMapper();
            _historyMapper = new HistoryDTOMapper();
        }

        public void Dispose()
        {
            // The proxy is released only when one exists; the mappers and injected services are
            // not disposed here.
            if (_wcfClient != null)
                _wcfClient.Dispose();
        }

        public IAuthenticatedSyncClient Authenticate(X509Certificate2 certificate)
        {
            // The server receives the raw certificate bytes and answers with a random challenge,
            // which is read as a stream and disposed once it has been signed.
            using (var randomStream = _wcfClient.Proxy.BeginAutheticate(certificate.RawData).Random.AsStream())
            {
                byte[] signedContent;
                // The certificate thumbprint, reformatted by the hex helpers, tells the sign
                // delegate which key to use; the resulting signature completes the login through
                // EndAuthenticate.
                byte[] signature = _signDelegate.Invoke(certificate.Thumbprint.StringToHex().HexToSpacedString(), randomStream, out signedContent);

                _wcfClient.Proxy.EndAuthenticate(signature);
            }
            // The version check runs only after a successful login; a too-old client gets
            // SyncCriticalVersionException with the minimum version the server reports, and the
            // caller must handle it.
            var checkVersionResult = _wcfClient.Proxy.CheckCriticalClientVersion(_clientVersion.ToString());
            if (!checkVersionResult.ClientVersionIsCorrect)
                throw new SyncCriticalVersionException("Для корректной синхронизации требуется версия программы не ниже {0}. Обновите программу.".SetParams(checkVersionResult.CriticalVersionString));
            // Returning the same instance lets callers chain authenticated calls on it.
            return this;
        }

        public bool IsSyncAccountConnectionExist(string syncAccountIdentifier)
        {
            return _wcfClient.Proxy.IsSyncAccountConnectionExist(syncAccountIdentifier);
        }

        public OperationStatus SetCompanyInfo(IConnection connection)
        {
            try
            {
               var connectionInfo = new ConnectionDTO();
               _connectionMapper.MapConnectionToInfo(connection, connectionInfo);
               var routesInfo = this.MapRouteToInfo(connection.Routes).ToArray();
               // Whether the company's sync identifier already has a connection on the server
               // decides between the create and update sessions; both send the same connection and
               // route DTOs.
               if (!IsSyncAccountConnectionExist(connection.Company.SyncIdentifier))
               {
                   // The returned code identifies the open create session; the power of attorney
                   // must be attached before EndCreateConnectionInfo closes it.
                   var beginCode = _wcfClient.Proxy.StartCreateConnectionInfo(connection.Company.SyncIdentifier, connectionInfo, routesInfo);
                   //передаем доверенность
                   this.SetProcContentIfNeed(connection, beginCode);
                   _wcfClient.Proxy.EndCreateConnectionInfo(beginCode);
               }
               else
               {
                   // Same sequence as the create branch: start, optional power-of-attorney upload
                   // on the session code, then end.
                   var code = _wcfClient.Proxy.StartUpdateConnectionInfo(connection.Company.SyncIdentifier, connectionInfo, routesInfo);
                   //передаем доверенность
                   this.SetProcContentIfNeed(connection, code);
                   _wcfClient.Proxy.EndUpdateConnectionInfo(code);
               }
               
               // Success is reported only after the End call returns; any exception from start,
               // upload or end lands in the catch below.
               return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                // Unlike the upload methods, this handler does not call ReconnectOnFault, so the
                // current proxy stays in place.
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        public OperationStatus GetConnectionData(IConnection connection)
        {
            try
            {
                var connectionInfo = _wcfClient.Proxy.GetConnectionInfo(connection.Company.SyncIdentifier);
                // A null route array from the server maps to an empty list, so the loop below
                // simply adds nothing.
                var routes = MapRouteFromInfo(_wcfClient.Proxy.GetRoutesInfoForConnection(connection.Company.SyncIdentifier));
                _connectionMapper.MapInfoToConnection(connection, connectionInfo);
                // A server route is added only if no local route has the same KPP and tax code,
                // with a null KPP matched as an empty string; this keeps repeated calls from
                // duplicating routes.
                foreach (var route in routes)
                if (!connection.Routes.Any(lr => lr.KppString.EmptyIfNull() == route.KppString.EmptyIfNull() && lr.TaxCode == route.TaxCode))
                    connection.AddRoute(route);
                //передаем доверенность
                var procurationTreamByte = _wcfClient.Proxy.GetConnectionProcurationStream(connection.Company.SyncIdentifier);
                // The local power of attorney is overwritten only when the server returns a
                // non-empty array; with null or zero bytes the local content is left as it was.
                if (procurationTreamByte.IsNotNull() && procurationTreamByte.Length > 0)
                {
                    // Writing starts at position 0, so the server data replaces the stream from
                    // its beginning.
                    connection.ProcurationContent.Position = 0;
                    connection.ProcurationContent.WriteData(procurationTreamByte);
                }
                
                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        public bool IsActualConnectionData(IConnection connection)
        {
            var connectionInfo = new ConnectionDTO();
            _connectionMapper.MapConnectionToInfo(connection, connectionInfo);
            var routesInfo = this.MapRouteToInfo(connection.Routes);
           // The server compares the full local state, including the raw power-of-attorney bytes,
           // with what it stores and returns the verdict; exceptions here are not caught.
           return _wcfClient.Proxy.IsActualConnectionInfo(connection.Company.SyncIdentifier, connectionInfo, routesInfo.ToArray(), connection.ProcurationContent.ReadAllBytes());
        }

        public IDictionary<ITaxRoute, long?> GetRoutes(IConnection connection)
        {
            // Each server route becomes a local route key mapped to its server serial number,
            // which GetExchanges later takes as routeSerialNumber.
            return _wcfClient.Proxy.GetRoutesInfoForConnection(connection.Company.SyncIdentifier).ToDictionary(r => _routeMapper.GetRoute(r), r => r.SerialNumber);
        }

        public IDictionary<IDocument, long?> GetExchanges(IConnection connection, ITaxRoute route, long routeSerialNumber)
        {
            IDictionary<IDocument, long?> result = new Dictionary<IDocument, long?>();
            // Paging starts just after the last exchange number already synced for the route and
            // advances to the highest serial number seen.
            var startExchangeCode = route.LastSyncExchangeNumber;
            var hasMoreExchanges = true;
            do
            {
                // Requests portions of 50 exchanges; for example, with LastSyncExchangeNumber 100
                // the first request starts at 101, and if that page's highest serial number is 150
                // the next starts at 151.
                var exchangesDict = _wcfClient.Proxy.GetExchangesFor(connection.Company.SyncIdentifier, startExchangeCode + 1, routeSerialNumber, 50)
                    .ToDictionary(e => _documentMapper.GetDocument(e, route), e => e.SerialNumber);
                // An empty page ends the loop, so one extra request is always made after the last
                // non-empty portion.
                hasMoreExchanges = exchangesDict.Any();
                if (hasMoreExchanges)
                {
                    result.AddRange(exchangesDict);
                    startExchangeCode = exchangesDict.Max(e => e.Value.Value);
                }
            } 
            while (hasMoreExchanges);

            return result;
        }

        public OperationStatus GetDocument(IDocument document, long serialNumber, IConnection connection)
        {
            try
            {
                // История
                foreach (var historyRecord in _wcfClient.Proxy.GetHistoryRecordsForExchange(serialNumber))
                    document.AddHistoryRecord(historyRecord.Action, historyRecord.Date, historyRecord.Details);

                // Контент
                GetContent(document.Content, b => _wcfClient.Proxy.GetDocumentContent(serialNumber, b));
                // Доверенность
                GetContent(document.ProcurationContent, b => _wcfClient.Proxy.GetDocumentProcurationContent(serialNumber, b));

                // Приложенные файлы
                foreach (var attachmentDTO in _wcfClient.Proxy.GetAttachmentsFor(serialNumber))
                {
                    // The attachment is created on the document first, then the DTO fills its
                    // remaining fields before its content and signatures are downloaded.
                    var attachment = document.AddAttachments(attachmentDTO.Name, attachmentDTO.Type);
                    _attachmentMapper.MapFromDTO(attachment, attachmentDTO);

                    // GetContent reads the content in offset-based portions until the server
                    // reports no remaining bytes, then rewinds the stream.
                    GetContent(attachment.Content, b => _wcfClient.Proxy.GetAttachmentContent(attachmentDTO.SerialNumber.Value, b));

                    // Подписи приложенного файла
                    foreach (var signDTO in _wcfClient.Proxy.GetSignaturesForAttachment(attachmentDTO.SerialNumber.Value))
                    {
                        // Each signature's bytes go into a temporary stream that lives only for
                        // the AddSignature and mapping calls.
                        using (var signContentStream = StreamLocator.GetTempStream())
                        {
                            GetContent(signContentStream, b => _wcfClient.Proxy.GetSignatureContent(signDTO.SerialNumber.Value, b));

                            var sign = attachment.AddSignature(signContentStream, signDTO.CertificateThumbprint);
                            _signMapper.MapFromDTO(sign, signDTO);
                        }
                    }
                }

                // Подписи документа
                foreach (var signDTO in _wcfClient.Proxy.GetSignaturesForDocument(serialNumber))
                {
                    using (var signContentStream = StreamLocator.GetTempStream())
                    {
                        GetContent(signContentStream, b => _wcfClient.Proxy.GetSignatureContent(signDTO.SerialNumber.Value, b));

                        var sign = document.AddSignature(signContentStream, signDTO.CertificateThumbprint);
                        _signMapper.MapFromDTO(sign, signDTO);
                    }
                }

                // связанное сообщение
                var messageDTO = _wcfClient.Proxy.GetRelatedMessageForDocument(serialNumber);
                // Only exchanges with a related message on the server get one locally; it is
                // created as a new repository message for this connection.
                if (messageDTO != null)
                {
                    IMessage message = _dalFacade.Repositories.MessageRepository.CreateNew()
                        .ForConnection(connection)
                        .Done();
                    _messageMapper.MapFromDTO(message, messageDTO);
                    GetContent(message.Content, b => _wcfClient.Proxy.GetMessageMimeContent(messageDTO.SerialNumber.Value, b));
                    GetContent(message.ArchivedContent, b => _wcfClient.Proxy.GetMessageZipContent(messageDTO.SerialNumber.Value, b));

                    // The top message is looked up locally by identifier; if it was never synced,
                    // FirstOrDefault leaves TopMessage null.
                    if (!String.IsNullOrEmpty(messageDTO.TopMessageIdentifier))
                    {
                        message.TopMessage = _dalFacade.Repositories.MessageRepository.Query(new TaxMessageQueryParam { Identifier = messageDTO.TopMessageIdentifier }).FirstOrDefault();                            
                    }

                    // The message is saved before being linked to the document.
                    _dalFacade.Repositories.MessageRepository.Save(message);
                    document.RelatedMessage = message;
                }

                // электронный налоговый носитель
                var taxDTO = _wcfClient.Proxy.GetTaxForDocument(serialNumber);
                // A tax record is built on the document only when the server returns one.
                if (taxDTO != null)
                {
                    ITax tax = document.CreateTax().Build();
                    _taxMapper.MapFromDTO(tax, taxDTO);
                    document.Tax = tax;
                }
                // The document is marked synchronized only after every step has succeeded; on an
                // exception, items already added above stay on the document but the flag is not
                // set.
                document.IsSynchronized = true;
                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        public IDictionary<DocumentDTO, string> GetTransactions(IConnection connection, int portionCount)
        {
            // Fetches the next portion after the connection's last synced transaction number; for
            // example, with LastSyncTransactionNumber 40 and portionCount 20 the server is asked
            // for up to 20 transactions starting at 41.
            return _wcfClient.Proxy.GetSeveralTransactionsFor(connection.Company.SyncIdentifier, connection.LastSyncTransactionNumber+1, portionCount);
        }

        public IEnumerable<DocumentDTO> GetExchangesByIdentifiers(IEnumerable<string> identifiers)
        {
            return _wcfClient.Proxy.GetExchangesBy(identifiers.ToArray()).ToList();
        }

        public IEnumerable<string> GetExistingExchanges(IEnumerable<string> identifiers)
        {
            // Returns whatever the server's LeaveOnlyNewExchanges call gives back for the
            // identifiers passed.
            return _wcfClient.Proxy.LeaveOnlyNewExchanges(identifiers.ToArray());
        }

        public IEnumerable<IHistoryRecord> GetDocumentHistories(long serialNumber)
        {
            return _wcfClient.Proxy.GetHistoryRecordsForExchange(serialNumber).Select(h => _historyMapper.GetHistory(h)).ToList();
        }

        public OperationStatus SendExchange(IDocument exchange, IConnection connection, Func<bool> isHalted)
        {
            try
            {
                // Opens a create session carrying the route, document, tax and history DTOs; every
                // later append and add call refers to the returned exchangeCode until
                // EndCreateExchange.
                var exchangeCode = _wcfClient.Proxy.StartCreateExchange(connection.Company.SyncIdentifier, _routeMapper.GetDTO(exchange.RelatedRoute), _documentMapper.GetDTO(exchange), _taxMapper.GetDTO(exchange.Tax),
                        exchange.HistoryRecords.Select(h => _historyMapper.GetDTO(h)).ToArray());

                // Main content first, then the power of attorney, both streamed through the given
                // append calls with the halt callback passed along.
                SendContent(exchange.Content, bytes => _wcfClient.Proxy.AppendContentToExchange(exchangeCode, bytes), isHalted);
                //Загрузка доверенности для акта
                SendContent(exchange.ProcurationContent, bytes => _wcfClient.Proxy.AppendProcurationContentToExchange(exchangeCode, bytes), isHalted);

                // A user halt is raised as an ordinary exception so the catch below logs it and
                // returns a failure with that text.
                if(isHalted()) 
                    throw new Exception("Прервано пользователем");

                // Each attachment is registered to get its own code; its content and its
                // signatures are then appended against that code.
                foreach (var attachment in exchange.Attachments)
                {
                    var attachmentCode = _wcfClient.Proxy.AddAttachmentToExchange(exchangeCode, _attachmentMapper.GetDTO(attachment));

                    SendContent(attachment.Content, bytes => _wcfClient.Proxy.AppendAttachmentContent(attachmentCode, bytes), isHalted);

                    foreach (var sign in attachment.Signatures)
                    {
                        var signCode = _wcfClient.Proxy.AddSignatureToAttachment(attachmentCode, _signMapper.GetDTO(sign));

                        SendContent(sign.Content, bytes => _wcfClient.Proxy.AppendSignatureContent(signCode, bytes), isHalted);

                        if (isHalted()) 
                            throw new Exception("Прервано пользователем");
                    }
                }

                // Related documents of content type BooksSelling are not uploaded as transactions;
                // all others are added to the open exchange one by one.
                foreach (var transaction in exchange.RelatedDocuments.Where(d => d.ContentType != DocumentContentType.BooksSelling))
                {
                    AddTransaction(transaction, exchangeCode, isHalted);

                    if (isHalted()) 
                        throw new Exception("Прервано пользователем");
                }

                // Exchange signatures are sent after attachments and transactions, each with its
                // own signature code.
                foreach (var sign in exchange.Signatures)
                {
                    var signCode = _wcfClient.Proxy.AddSignatureToExchange(exchangeCode, _signMapper.GetDTO(sign));

                    SendContent(sign.Content, bytes => _wcfClient.Proxy.AppendSignatureContent(signCode, bytes), isHalted);

                    if (isHalted())
                        throw new Exception("Прервано пользователем");
                }

                // The related message, if any, is attached with both its MIME and its archived
                // content.
                if (exchange.RelatedMessage != null)
                {
                    var messageCode = _wcfClient.Proxy.AddMessageToExchange(exchangeCode, _messageMapper.GetDTO(exchange.RelatedMessage));

                    SendContent(exchange.RelatedMessage.Content, bytes => _wcfClient.Proxy.AppendMessageMimeContent(messageCode, bytes), isHalted);
                    SendContent(exchange.RelatedMessage.ArchivedContent, bytes => _wcfClient.Proxy.AppendMessageZipContent(messageCode, bytes), isHalted);
                }

                // The session is closed only after every part has been sent; an exception earlier
                // means EndCreateExchange is never called.
                _wcfClient.Proxy.EndCreateExchange(exchangeCode);

                // Marks the exchange and every related document synchronized, including the
                // BooksSelling documents skipped above.
                exchange.IsSynchronized = true;
                foreach(var relatedDocument in exchange.RelatedDocuments)
                    relatedDocument.IsSynchronized = true;

                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                // A faulted WCF channel cannot be reused, so a fresh proxy is taken and logged in
                // again before returning the failure. Replacing the proxy also drops any
                // half-built exchange on the server side, since the exchange code belonged to the
                // old session.
                ReconnectOnFault();
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        public OperationStatus UpdateExchange(IDocument exchange)
        {
            try
            {
                // Sends only updated metadata (document, tax and history) in a start/end pair; no
                // content, attachments or signatures are uploaded.
                var exchangeCode = _wcfClient.Proxy.StartUpdateExchange(_documentMapper.GetDTO(exchange), _taxMapper.GetDTO(exchange.Tax), exchange.HistoryRecords.Select(h => _historyMapper.GetDTO(h)).ToArray());
                this._wcfClient.Proxy.EndUpdateExchange(exchangeCode);

                exchange.IsSynchronized = true;

                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                ReconnectOnFault();
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        public OperationStatus UpdateTransactionsForExchange(IDocument exchange, IEnumerable<IDocument> updatingTransactions, Func<bool> isHalted)
        {
            try
            {
                // The update session code is needed both to read the server's current transactions
                // and to add new ones to the exchange.
                var exchangeCode = _wcfClient.Proxy.StartUpdateExchange(_documentMapper.GetDTO(exchange), _taxMapper.GetDTO(exchange.Tax), exchange.HistoryRecords.Select(h => _historyMapper.GetDTO(h)).ToArray());
                // The server's transactions for this exchange, each DTO paired with its serial
                // number; entries may be removed below as they are consumed.
                var currentExchangeTransactions = _wcfClient.Proxy.GetTransactionsForUpdatedExchange(exchangeCode);
                foreach (var updatingTransaction in updatingTransactions)
                {
                    // корректируем транзакцию из состава того же документа
                    var sameTypeTransactions = currentExchangeTransactions.Where(t => (int)t.Key.ContentType == (int)updatingTransaction.ContentType && (int)t.Key.Direction == (int)updatingTransaction.Direction).ToList();
                    // Server transactions match when their content type and direction equal those
                    // of the updating transaction, compared through their int values; with no
                    // match a new transaction is added.
                    if (!sameTypeTransactions.Any())
                    {
                        // нету транзакций такого-же типа, создаем новую и сохраняем в документ
                        AddTransaction(updatingTransaction, exchangeCode, isHalted);
                    }
                    else if(!updatingTransaction.IsWaiting)
                    {
                        // нужно корректировать транзакцию

                        // пытаемся найти ту самую транзакцию, что была передана на синхронизацию изначально
                        // мы точно знаем что ее идентификатор есть
                        var sameServerTransaction = sameTypeTransactions.Select(t => t.Key).FirstOrDefault(t => t.Identifier == updatingTransaction.Identifier.ToString());
                        // Stays null when neither the originally sent transaction nor a waiting
                        // one of the same type is found, which leads to adding a new transaction.
                        int? transactionToUpdateSerialNumber = null;
                        if (sameServerTransaction != null)
                        {
                            // The original transaction is matched by identifier; it is not removed
                            // from the collection, so a later transaction with the same identifier
                            // would select it again.
                            transactionToUpdateSerialNumber = sameTypeTransactions.First(t => t.Key == sameServerTransaction).Value;
                        }
                        else if (sameTypeTransactions.Any(t => t.Key.IsWaiting))
                        {
                            // значит уже где-то в новой версии обмена у нас есть необработанная транзакция такого же типа,
                            // которую можно сразу подредактировать
                            var waitingSameTypeTransactions = sameTypeTransactions.First(t => t.Key.IsWaiting);
                            // раз уже взяли транзакцию из коллекции, то повторно она выбрана не будет
                            currentExchangeTransactions.Remove(waitingSameTypeTransactions.Key);
                            // The waiting match was removed from currentExchangeTransactions, so a
                            // later updating transaction of the same type cannot pick it again.
                            transactionToUpdateSerialNumber = waitingSameTypeTransactions.Value;
                        }
                        if (transactionToUpdateSerialNumber != null)
                        {
                            // исправляем существующую транзакцию
                            _wcfClient.Proxy.UpdateTransactionData(transactionToUpdateSerialNumber.Value, 
                                _documentMapper.GetDTO(updatingTransaction), _taxMapper.GetDTO(updatingTransaction.Tax),
                                updatingTransaction.HistoryRecords.Select(h => _historyMapper.GetDTO(h)).ToArray());
                            // After its metadata is replaced, the existing transaction receives
                            // content, power of attorney, signatures and message through the same
                            // path that new transactions use.
                            this.FillTransaction(updatingTransaction, transactionToUpdateSerialNumber.Value, isHalted);
                        }
                        else
                        {
                            // нету транзакций такого-же типа, создаем новую и сохраняем в документ
                            AddTransaction(updatingTransaction, exchangeCode, isHalted);
                        }
                    }

                    // The halt check runs after each updating transaction, so a halt mid-list
                    // leaves the update session unclosed and reports failure.
                    if (isHalted())
                        throw new Exception("Прервано пользователем");
                }

                // The session is closed only after all transactions have been processed.
                _wcfClient.Proxy.EndUpdateExchange(exchangeCode);

                // Every transaction in the input is marked synchronized, whichever branch handled
                // it.
                foreach (var updatedTransaction in updatingTransactions)
                    updatedTransaction.IsSynchronized = true;
                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                ReconnectOnFault();
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        private void FillTransaction(IDocument transaction, int transactionCode, Func<bool> isHalted)
        {
            // Appends all parts of one transaction under its server code: content, power of
            // attorney, each signature, then the related message; isHalted is only passed to
            // SendContent, with no halt checks between steps.
            SendContent(transaction.Content, bytes => _wcfClient.Proxy.AppendContentToTransaction(transactionCode, bytes), isHalted);
            //Загружаем доверенность
            SendContent(transaction.ProcurationContent, bytes => _wcfClient.Proxy.AppendProcurationContentToTransaction(transactionCode, bytes), isHalted);
            foreach (var transactionSign in transaction.Signatures)
            {
                var transactionSignCode = _wcfClient.Proxy.AddSignatureToTransaction(transactionCode, _signMapper.GetDTO(transactionSign));

                SendContent(transactionSign.Content, bytes => _wcfClient.Proxy.AppendSignatureContent(transactionSignCode, bytes), isHalted);
            }

            // The message is added only when the transaction has one, and then both its MIME and
            // archived content are sent.
            if (transaction.RelatedMessage != null)
            {
                var messageCode = _wcfClient.Proxy.AddMessageToTransaction(transactionCode, _messageMapper.GetDTO(transaction.RelatedMessage));

                SendContent(transaction.RelatedMessage.Content, bytes => _wcfClient.Proxy.AppendMessageMimeContent(messageCode, bytes), isHalted);
                SendContent(transaction.RelatedMessage.ArchivedContent, bytes => _wcfClient.Proxy.AppendMessageZipContent(messageCode, bytes), isHalted);
            }
        }

        /// <summary>
        /// Registers the transaction in the open exchange session to get its code, then uploads its
        /// parts through FillTransaction; it needs an exchange code from an active create or update
        /// session.
        /// </summary>
        private void AddTransaction(IDocument transaction, int exchangeCode, Func<bool> isHalted)
        {
            //получаем код добавленной транзакции
            int transactionCode = _wcfClient.Proxy.AddTransactionToExchange(exchangeCode, _documentMapper.GetDTO(transaction),
                    _taxMapper.GetDTO(transaction.Tax),
                    transaction.HistoryRecords.Select(h => _historyMapper.GetDTO(h)).ToArray());
            FillTransaction(transaction, transactionCode, isHalted);
        }

        private void SetProcContentIfNeed(IConnection connection, int code)
        {
            // When the power of attorney has not changed, the server's copy is left untouched;
            // when it has, the stored copy is cleared first so the full new bytes replace it.
            if (connection.IsProcurationChanged)
            {
                _wcfClient.Proxy.ClearProcurationContentForConnection(code);
                _wcfClient.Proxy.AppendProcurationContentForConnection(code, connection.ProcurationContent.ReadAllBytes());
            }
        }

        private IEnumerable<RouteDTO> MapRouteToInfo(IEnumerable<ITaxRoute> routes)
        {
            List<RouteDTO> routesInfo = new List<RouteDTO>();
            // A null route collection gives an empty list, so callers can still call ToArray on
            // the result.
            if (routes == null)
                return routesInfo;
            foreach (var taxRoute in routes)
            {
                routesInfo.Add(_routeMapper.GetDTO(taxRoute));
            }
            return routesInfo;
        }

        private IEnumerable<ITaxRoute> MapRouteFromInfo(RouteDTO[] routes)
        {
            List<ITaxRoute> result = new List<ITaxRoute>();
            // A null array from the service gives an empty list; each DTO otherwise becomes a new
            // TaxRouteEntity.
            if (routes == null)
                return result;
            foreach (var route in routes)
            {
                var taxRouteEntity = new TaxRouteEntity();
                _routeMapper.MapFromDTO(taxRouteEntity, route);
                result.Add(taxRouteEntity);
            }
            return result;
        }

        /// <summary>
        /// Downloads content in portions, asking the server for data from an offset equal to the
        /// bytes received so far; the stream must be empty at the start, because its Length is used
        /// as that offset.
        /// </summary>
        private void GetContent(Stream content, Func<long, ContentDTO> getContent)
        {
            long lastReadBytesCount = 0;
            bool reading = false;

            do
            {
                // The first request uses offset 0; for example, if it returns 4096 bytes and
                // RemainingBytesCount 1000, the next request uses offset 4096, and the loop stops
                // once RemainingBytesCount is 0.
                var contentDTO = getContent(lastReadBytesCount);
                content.WriteData(contentDTO.Content);
                lastReadBytesCount = content.Length;
                reading = contentDTO.RemainingBytesCount != 0;
            } while (reading);

            // Rewinding lets callers read the downloaded content from the beginning.
            content.Position = 0;
        }
   

        /// <summary>
        /// A faulted WCF channel cannot be reused, so a fresh proxy is taken and signed in again.
        /// Authenticate also re-checks the client version, so it can throw; that exception is
        /// logged, and the caller still returns its failure status.
        /// </summary>
        private void ReconnectOnFault()
        {
            // Only a Faulted channel is replaced; halts and server errors that leave the channel
            // usable keep the current proxy and session.
            if (_wcfClient.Proxy.State == System.ServiceModel.CommunicationState.Faulted)
            {
                try
                {
                    // The factory supplies a new proxy, which replaces the shared _wcfClient for
                    // every later call on this instance.
                    _wcfClient = _wcfProxyAccessor();
                    Authenticate(_selfCert);
                }
                catch (Exception authEx)
                {
                    _logger.Log(authEx.FullMessage(), Category.Exception, Priority.Medium);
                }
            }
        }

    }
}
