/*
 * Talks to the ФСГС sync server through a WCF proxy: it signs in, transfers connection settings,
 * and downloads or uploads exchanges with their transactions, documents, attachments and
 * signatures. Authenticate has to run before the other operations, because they all use the same
 * signed-in proxy in _wcfClient. Multi-step server operations follow one pattern. A Start call
 * returns an int temp code, the later calls refer to that code, and End commits the work while
 * Break abandons it. Binary content is pulled chunk by chunk by GetContent and pushed by
 * SendContent. The mappers convert entities to DTOs and back, and new local entities are built
 * through the DAL repositories.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Utility.Misc;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.FsgsSyncServiceProxy.FsgsSyncService;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Synchronization;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Streams;
using ConnectionDTO = LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.ConnectionDTO;
using DepartmentDTO = LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.DepartmentDTO;
using DocumentDTO = LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.DocumentDTO;
using ExchangeDTO = LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.ExchangeDTO;
using SignatureDTO = LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.SignatureDTO;
using TransactionDTO = LANBEREL.FsgsSyncServiceProxy.FsgsSyncService.TransactionDTO;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Клиент сервера синхронизации ФСГС: подключения, документообороты, транзакции и их
    /// содержимое передаются через временные коды сервера.
    /// </summary>
    public class WCFSyncClient : BaseWCFSyncClient<FsgsSyncWCFServiceClient, IFsgsSyncWCFService>, ISynchronizationClient, IAuthenticatedSyncClient
    {
        private readonly ConnectionInfoMapper _connectionMapper;
        private readonly DepartmentDTOMapper _depMapper;
        /// <summary>
        /// Needs a factory because GetExchange builds new exchange entities, unlike the other
        /// mappers, which only fill objects they are given.
        /// </summary>
        private readonly ExchangeDTOMapper _exchangeMapper;
        private readonly TransactionDTOMapper _transactionMapper;
        private readonly DocumentDTOMapper _documentMapper;
        private readonly SignatureDTOMapper _signMapper;
        private readonly HistoryDTOMapper _historyMapper;
        private readonly AttributeDTOMapper _attributeMapper;
        private readonly ILoggerFacade _logger;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IFsgsReportingStatisticRepository _statistic;
        /// <summary>
        /// Used by Authenticate to sign the server's random challenge with the key of the
        /// certificate that has the given thumbprint.
        /// </summary>
        private readonly SignDelegate _signDelegate;

        public WCFSyncClient(Func<IWCFProxyHelper<FsgsSyncWCFServiceClient, IFsgsSyncWCFService>> wcfClientAccessor, SignDelegate signDelegate, ILoggerFacade logger,
            X509Certificate2 selfCertificate, IFsgsUoWService uowService, IFsgsDalFacade dalFacade, IFsgsReportingStatisticRepository statistic, Version clientVersion)
            : base(wcfClientAccessor, selfCertificate, clientVersion)
        {
            _logger = logger;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _statistic = statistic;
            _signDelegate = signDelegate;

            _connectionMapper = new ConnectionInfoMapper();
            _depMapper = new DepartmentDTOMapper();
            // The lambda calls the repository each time it runs, so every exchange produced by
            // GetExchanges is a separate new entity.
            _exchangeMapper = new ExchangeDTOMapper(() => _dalFacade.Repositories.ExchangeRepository.CreateNew().Done());
            _transactionMapper = new TransactionDTOMapper();
            _documentMapper = new DocumentDTOMapper();
            _signMapper = new SignatureDTOMapper();
            _historyMapper = new HistoryDTOMapper();
            _attributeMapper = new AttributeDTOMapper();
        }

        /// <summary>
        /// Only the proxy helper is disposed, and that is the one currently held, which may be a
        /// replacement created in Failed.
        /// </summary>
        public void Dispose()
        {
            if (_wcfClient != null)
                _wcfClient.Dispose();
        }

        /// <summary>
        /// The server issues random data for the certificate, the data is signed with the key of
        /// the certificate and the signature completes the sign-in; then the client version is
        /// checked.
        /// </summary>
        public IAuthenticatedSyncClient Authenticate(X509Certificate2 certificate)
        {
            // The certificate's raw encoded bytes go to the server, which answers with random
            // bytes. These are wrapped in a stream for the sign delegate, and the stream is
            // disposed once EndAuthenticate returns.
            using (Stream random = new MemoryStream(_wcfClient.Proxy.BeginAutheticate(certificate.RawData).Random))
            {
                byte[] publicKey;
                byte[] signedRandom = _signDelegate(certificate.Thumbprint, random, out publicKey);
                _wcfClient.Proxy.EndAuthenticate(signedRandom);
            }

            // The version check runs only after a successful sign-in. A client that is too old
            // throws SyncCriticalVersionException out of Authenticate.
            CheckVersionResult result = _wcfClient.Proxy.CheckCriticalClientVersion(_clientVersion.ToString());
            if (!result.ClientVersionIsCorrect)
            {
                throw new SyncCriticalVersionException("Для корректной синхронизации требуется версия программы не ниже {0}. Обновите программу.".SetParams(result.CriticalVersionString));
            }

            // Returns this instance, so the caller continues through the IAuthenticatedSyncClient
            // interface of the same signed-in client.
            return this;
        }

        public bool IsSyncAccountConnectionExist(string syncAccountIdentifier, string syncIdentifier)
        {
            return _wcfClient.Proxy.IsSyncAccountConnectionExist(syncAccountIdentifier, syncIdentifier);
        }

        public bool IsSaveConnectionAllow(string syncAccountIdentifier, string syncIdentifier, string email)
        {
            // Inverts the server answer: saving is allowed only when no other connection with this
            // e-mail exists under the account.
            return !_wcfClient.Proxy.IsAnotherConnectionWithSameEmailExist(syncAccountIdentifier, syncIdentifier, email);
        }

        /// <summary>
        /// A connection with an e-mail that the server already knows is sent only if the user
        /// agrees; the server identifier is stored on the connection after the server commits it.
        /// </summary>
        public OperationStatus SetConnectionInfo(IConnection connection, IEnumerable<string> connectionsWithSameDepartmentIds, Func<bool> askAction)
        {
            try
            {
                // The temp code names the pending creation on the server. Every call below refers
                // to it until EndCreateConnectionInfo commits or BreakCreateOrUpdateConnection
                // abandons it.
                int tempCode = _wcfClient.Proxy.StartCreateConnectionInfo(connection.Company.SyncIdentifier, _connectionMapper.GetDTO(connection));

                // Because of the short-circuit, askAction is called only when a duplicate e-mail
                // exists. A false answer abandons the pending creation and returns failure without
                // an error text.
                if (_wcfClient.Proxy.IsAnotherConnectionWithSameEmailExistByTempCode(tempCode) && !askAction())
                {
                    _wcfClient.Proxy.BreakCreateOrUpdateConnection(tempCode);
                    return new OperationStatus { IsSuccess = false };
                }

                SetDepartment(tempCode, connection, connectionsWithSameDepartmentIds);

                // The server identifier exists only after the commit, so it is stored and the
                // connection is saved only at this point.
                connection.SyncConnectionIdentifier = _wcfClient.Proxy.EndCreateConnectionInfo(tempCode);
                _dalFacade.Repositories.ConnectionRepository.Save(connection);

                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                // The full message chain goes to the log, and the caller gets only the top-level
                // exception message.
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// A duplicate e-mail on the server always aborts the update.
        /// </summary>
        public OperationStatus UpdateCompanyInfo(IConnection connection, IEnumerable<string> connectionsWithSameDepartmentIds)
        {
            try
            {
                int tempCode = _wcfClient.Proxy.StartUpdateConnectionInfo(connection.Company.SyncIdentifier, _connectionMapper.GetDTO(connection));

                // Unlike SetConnectionInfo, no user confirmation is asked here.
                if (_wcfClient.Proxy.IsAnotherConnectionWithSameEmailExistByTempCode(tempCode))
                {
                    _wcfClient.Proxy.BreakCreateOrUpdateConnection(tempCode);
                    return new OperationStatus { IsSuccess = false, ErrorDescription = "На сервере уже существует подключение с таким Email." };
                }

                SetDepartment(tempCode, connection, connectionsWithSameDepartmentIds);

                // The local connection is neither changed nor saved here; only the server copy is
                // updated.
                _wcfClient.Proxy.EndUpdateConnectionInfo(tempCode);

                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Must be called between a Start call and its End call, because both server calls use the
        /// pending temp code. A missing department sends nothing. A null or empty id list skips the
        /// merge.
        /// </summary>
        private void SetDepartment(int tempCode, IConnection connection, IEnumerable<string> connectionsWithSameDepartmentIds)
        {
            if (connection.Department != null)
                _wcfClient.Proxy.SetDepartmentToConnection(tempCode, _depMapper.GetDTO(connection.Department));

            var sameDepartment = connectionsWithSameDepartmentIds == null ? new string[0] : connectionsWithSameDepartmentIds.ToArray();
            if (sameDepartment.Any())
                _wcfClient.Proxy.MergeDepartments(tempCode, sameDepartment);
        }

        public OperationStatus GetConnectionData(IConnection connection)
        {
            try
            {
                // The server returns a pair of connection and department DTOs. A null key leaves
                // the local connection unchanged and still counts as success.
                KeyValuePair<ConnectionDTO, DepartmentDTO> info = _wcfClient.Proxy.GetConnectionInfo(connection.Company.SyncIdentifier, connection.SyncConnectionIdentifier);
                if (info.Key != null)
                    MapDataToConnection(connection, info);

                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Server connections are matched to local ones by e-mail; an unknown e-mail gives a new
        /// connection in the caller's collection.
        /// </summary>
        public OperationStatus GetConnectionsData(ICompany company, ICollection<IConnection> connections)
        {
            try
            {
                Dictionary<ConnectionDTO, DepartmentDTO> infos = _wcfClient.Proxy.GetConnectionsInfo(company.SyncIdentifier);
                if (infos != null)
                {
                    foreach (var info in infos)
                    {
                        // Matches by exact string equality of Email. If several local connections
                        // share the e-mail, only the first one is updated.
                        var connection = connections.FirstOrDefault(c => c.Email == info.Key.Email);
                        if (connection == null)
                        {
                            // The new connection is only added to the caller's collection. It is
                            // not saved here.
                            connection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(company).Done();
                            connections.Add(connection);
                        }

                        MapDataToConnection(connection, info);
                    }
                }

                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        private void MapDataToConnection(IConnection connection, KeyValuePair<ConnectionDTO, DepartmentDTO> info)
        {
            _connectionMapper.MapInfoToConnection(connection, info.Key);
            // A null department DTO leaves any existing local department untouched. Otherwise a
            // missing local department is created first and then filled in.
            if (info.Value != null)
            {
                if (connection.Department == null)
                    connection.Department = _dalFacade.Repositories.DepartmentRepository.CreateNew().Done();
                _depMapper.MapInfoToDepartment(connection.Department, info.Value);
            }
        }

        public bool IsActualConnections(string syncAccountIdentifier, IEnumerable<IConnection> connections)
        {
            // Sends every connection as a DTO keyed to its department DTO, or to null when it has
            // no department, and the server judges whether the set is current.
            var infos = connections.ToDictionary(c => _connectionMapper.GetDTO(c), c => c.Department == null ? null : _depMapper.GetDTO(c.Department));
            return _wcfClient.Proxy.IsActualConnectionsInfo(syncAccountIdentifier, infos);
        }

        public bool IsActualConnection(IConnection connection)
        {
            return _wcfClient.Proxy.IsActualConnectionInfo(connection.Company.SyncIdentifier, _connectionMapper.GetDTO(connection),
                connection.Department == null ? null : _depMapper.GetDTO(connection.Department));
        }

        /// <summary>
        /// Download resumes after the last exchange number stored locally.
        /// </summary>
        public IDictionary<IDocumentExchange, long?> GetExchanges(IConnection connection, int portionCount)
        {
            // For example, with LastSyncExchangeNumber 41 the server is asked for up to
            // portionCount exchanges starting from number 42. GetConnectionSerialNumber runs first
            // and throws if the server does not know the connection. Each returned DTO becomes a
            // new entity bound to the connection, paired with its server serial number.
            return _wcfClient.Proxy.GetSeveralExchangesFor(connection.Company.SyncIdentifier, connection.LastSyncExchangeNumber + 1, GetConnectionSerialNumber(connection), portionCount)
                .ToDictionary(x => _exchangeMapper.GetExchange(x, connection), x => x.SerialNumber);
        }

        public OperationStatus GetExchange(IDocumentExchange exchange, long serialNumber)
        {
            try
            {
                // serialNumber is the value that GetExchanges paired with this exchange. Each
                // history record is created from its action, date and details, and then the mapper
                // also copies the identifier from the DTO.
                foreach (var h in _wcfClient.Proxy.GetHistoryRecordsForExchange(serialNumber))
                {
                    var history = exchange.AddHistoryRecord((TORDALOR.FSGS.DAL.Enums.DocumentHistoryAction)h.Action, h.Date, h.Details);
                    _historyMapper.MapFromDTO(history, h);
                }

                foreach (var a in _wcfClient.Proxy.GetExchangeAttributes(serialNumber))
                {
                    var attribute = exchange.AddAttribute((TORDALOR.FSGS.DAL.Enums.AttributeType)a.Type, a.Value);
                    _attributeMapper.MapFromDTO(attribute, a);
                }

                // Set only after every history record and attribute has been added. On an
                // exception the records already added stay on the exchange, but the flag is not
                // set.
                exchange.IsSynchronized = true;
                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Same resume rule as GetExchanges, based on LastSyncTransactionNumber.
        /// </summary>
        public IDictionary<TransactionDTO, string> GetTransactions(IConnection connection, int portionCount)
        {
            // Returns the server DTOs as they are, and the caller maps them. The numbering works
            // the same way as in GetExchanges.
            return _wcfClient.Proxy.GetSeveralTransactionsFor(connection.Company.SyncIdentifier, connection.LastSyncTransactionNumber + 1, GetConnectionSerialNumber(connection), portionCount);
        }

        public IEnumerable<string> GetExistingExchanges(IEnumerable<string> identifiers)
        {
            return _wcfClient.Proxy.LeaveOnlyNewExchanges(identifiers.ToArray());
        }

        public IEnumerable<ExchangeDTO> GetExchangesByIdentifiers(IEnumerable<string> identifiers)
        {
            return _wcfClient.Proxy.GetExchangesBy(identifiers.ToArray());
        }

        public OperationStatus GetTransaction(ITransaction transaction, long serialNimber, Func<bool> isHalted, IConnection connection)
        {
            try
            {
                // MIME and zip content are downloaded into the transaction's own streams before
                // any document is fetched.
                GetContent(transaction.MimeContent, b => _wcfClient.Proxy.GetTransactionMimeContent(serialNimber, b), isHalted);
                GetContent(transaction.ZipContent, b => _wcfClient.Proxy.GetTransactionZipContent(serialNimber, b), isHalted);

                // Each document is fetched with its content and signatures, and then its
                // attachments are fetched. SerialNumber.Value throws InvalidOperationException if
                // the server sends a document without a serial number.
                foreach (DocumentDTO documentDTO in _wcfClient.Proxy.GetDocumentsForTransaction(serialNimber))
                {
                    IDocument document = GetDocument(documentDTO, connection, isHalted,
                        s => _wcfClient.Proxy.GetSignaturesForDocument(serialNimber, s));

                    var attachments = new List<IDocument>();
                    foreach (DocumentDTO attachDTO in _wcfClient.Proxy.GetAttachmentsForDocument(serialNimber, documentDTO.SerialNumber.Value))
                    {
                        attachments.Add(GetDocument(attachDTO, connection, isHalted,
                            s => _wcfClient.Proxy.GetSignaturesForAttachment(serialNimber, s), true));
                    }
                    // Attachments are assigned only when there is at least one. AddTransaction
                    // reads them with ?? so that an unset value also works.
                    if (attachments.Any())
                        document.Attachments = attachments;

                    transaction.AddDocument(document);
                }

                // A halt during any content download throws before this point, so a partly
                // downloaded transaction is returned as failed and is not marked synchronized.
                transaction.IsSynchronized = true;
                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        private IDocument GetDocument(DocumentDTO documentDTO, IConnection connection, Func<bool> isHalted, Func<long, SignatureDTO[]> getSignatures, bool isAttachment = false)
        {
            // The creation date comes from the DTO when the entity is built, and the mapper then
            // fills in the remaining fields.
            IDocument document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                .CreationDate(documentDTO.CreateDate)
                .ForConnection(connection)
                .Done();
            _documentMapper.MapFromDTO(document, documentDTO);

            // Attachments and documents use different content endpoints. Which endpoint the
            // signatures come from is chosen by the caller through getSignatures.
            if (isAttachment)
                GetContent(document.Content, b => _wcfClient.Proxy.GetAttachmentContent(documentDTO.SerialNumber.Value, b), isHalted);
            else
                GetContent(document.Content, b => _wcfClient.Proxy.GetDocumentContent(documentDTO.SerialNumber.Value, b), isHalted);

            foreach (SignatureDTO signDTO in getSignatures(documentDTO.SerialNumber.Value))
            {
                // Each signature's content is downloaded into a temporary stream, and that stream
                // is disposed at the end of each iteration.
                using (Stream signStream = StreamLocator.GetTempStream())
                {
                    GetContent(signStream, b => _wcfClient.Proxy.GetSignatureContent(signDTO.SerialNumber.Value, b), isHalted);

                    var sign = document.AddSignature(signStream, signDTO.CertificateThumbprint);
                    // The mapper overwrites every field, including the thumbprint passed to
                    // AddSignature and Verified, with the values from the DTO.
                    _signMapper.MapFromDTO(sign, signDTO);
                }
            }

            return document;
        }

        /// <summary>
        /// A faulted channel is replaced by a new authenticated one, so the next exchange can still
        /// be sent.
        /// </summary>
        public OperationStatus SendExchange(IDocumentExchange exchange, Func<bool> isHalted)
        {
            try
            {
                var connection = exchange.Connection;
                // The company, connection, exchange, history and attributes are sent in one call.
                // The returned code is then used to attach each transaction before
                // EndCreateExchange commits.
                int exchangeCode = _wcfClient.Proxy.StartCreateExchange(
                    connection.Company.SyncIdentifier,
                    _connectionMapper.GetDTO(connection),
                    _exchangeMapper.GetDTO(exchange),
                    exchange.HistoryRecords.Select(h => _historyMapper.GetDTO(h)).ToArray(),
                    exchange.Attributes.Select(a => _attributeMapper.GetDTO(a)).ToArray());

                foreach (ITransaction transaction in exchange.Transactions)
                {
                    AddTransaction(exchangeCode, transaction, isHalted);
                    // Halt is checked after each complete transaction as well as inside content
                    // transfers. Throwing skips EndCreateExchange and goes to Failed.
                    if (isHalted()) throw new Exception("Прервано пользователем");
                }

                _wcfClient.Proxy.EndCreateExchange(exchangeCode);

                // The local exchange and all of its transactions are marked synchronized only
                // after the server has committed.
                MarkSynchronized(exchange);
                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                return Failed(ex);
            }
        }

        /// <summary>
        /// History records unknown to the server are added; transactions not yet synchronized are
        /// updated when the server has one of the same type, direction and creation date, else
        /// added.
        /// </summary>
        public OperationStatus UpdateExchange(IDocumentExchange exchange, Func<bool> isHalted)
        {
            try
            {
                var exchangeCode = _wcfClient.Proxy.StartUpdateExchange(_exchangeMapper.GetDTO(exchange));

                var existingHistory = _wcfClient.Proxy.GetHistoryRecordsForExchangeByTempCode(exchangeCode);
                foreach (var history in exchange.HistoryRecords)
                {
                    // Records are compared by identifier text. The local Guid is formatted with
                    // ToString, so the server string must match that format exactly to count as
                    // known.
                    if (!existingHistory.Any(h => h.Identifier == history.Identifier.ToString()))
                        _wcfClient.Proxy.AddHistoryActionToExchange(exchangeCode, _historyMapper.GetDTO(history));
                }

                var existingAttributes = _wcfClient.Proxy.GetExchangeAttributesByTempCode(exchangeCode);
                foreach (var attribute in exchange.Attributes)
                {
                    // An attribute counts as known when the server has one with the same numeric
                    // type and an equal value.
                    if (!existingAttributes.Any(a => (int)a.Type == (int)attribute.Type && a.Value == attribute.Value))
                        _wcfClient.Proxy.AddAttributeToExchange(exchangeCode, _attributeMapper.GetDTO(attribute));
                }

                var exchangeTransactions = _wcfClient.Proxy.GetTransactionsForEditableExchange(exchangeCode);
                foreach (ITransaction transaction in exchange.Transactions.Where(t => !t.IsSynchronized))
                {
                    // Only unsynchronized transactions are checked. For example, a local
                    // transaction whose Type, Direction and CreateDate all equal those of a server
                    // transaction updates the first such match through its code, which is the
                    // dictionary value. Only the transaction DTO is sent, and its content and
                    // documents are not resent.
                    var existing = exchangeTransactions.Where(t => (int)t.Key.Type == (int)transaction.Type
                                                                  && (int)t.Key.Direction == (int)transaction.Direction
                                                                  && t.Key.CreateDate == transaction.CreateDate).ToList();
                    if (existing.Any())
                        _wcfClient.Proxy.UpdateTransactionData(existing.First().Value, _transactionMapper.GetDTO(transaction));
                    else
                        AddTransaction(exchangeCode, transaction, isHalted);

                    if (isHalted()) throw new Exception("Прервано пользователем");
                }

                _wcfClient.Proxy.EndUpdateExchange(exchangeCode);

                // Every transaction is marked synchronized, including those skipped above because
                // they were already synchronized.
                MarkSynchronized(exchange);
                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                return Failed(ex);
            }
        }

        private static void MarkSynchronized(IDocumentExchange exchange)
        {
            exchange.IsSynchronized = true;
            foreach (ITransaction transaction in exchange.Transactions)
            {
                transaction.IsSynchronized = true;
            }
        }

        /// <summary>
        /// Used by the send and update paths. When the channel is faulted, a new proxy helper is
        /// obtained and authenticated with the client's own certificate. A reconnect error is only
        /// logged, and the original error is returned.
        /// </summary>
        private OperationStatus Failed(Exception ex)
        {
            _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
            if (_wcfClient.Proxy.State == System.ServiceModel.CommunicationState.Faulted)
            {
                try
                {
                    _wcfClient = _wcfProxyAccessor();
                    Authenticate(_selfCert);
                }
                catch (Exception authEx)
                {
                    _logger.Log(authEx.FullMessage(), Category.Exception, Priority.Medium);
                }
            }
            return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
        }

        protected void AddTransaction(int exchangeCode, ITransaction transaction, Func<bool> isHalted)
        {
            // Upload order: the transaction, its MIME and zip content, and then for each document
            // its content, its signatures, and its attachments with their signatures. Each Add
            // call returns the code that the following appends use.
            int transactionCode = _wcfClient.Proxy.AddTransactionToExchange(exchangeCode, _transactionMapper.GetDTO(transaction));
            SendContent(transaction.MimeContent, b => _wcfClient.Proxy.AppendMimeContentToTransaction(transactionCode, b), isHalted);
            SendContent(transaction.ZipContent, b => _wcfClient.Proxy.AppendZipContentToTransaction(transactionCode, b), isHalted);

            foreach (IDocument doc in transaction.Documents)
            {
                int documentCode = _wcfClient.Proxy.AddDocumentToTransaction(transactionCode, _documentMapper.GetDTO(doc));
                SendContent(doc.Content, b => _wcfClient.Proxy.AppendDocumentContent(documentCode, b), isHalted);

                foreach (ISignature sign in doc.Signatures)
                {
                    int signCode = _wcfClient.Proxy.AddSignatureToDocument(documentCode, _signMapper.GetDTO(sign));
                    SendContent(sign.Content, b => _wcfClient.Proxy.AppendSignatureContent(signCode, b), isHalted);
                }

                // A document's Attachments may be null, for example when GetTransaction found no
                // attachments, so null is treated as empty.
                foreach (IDocument attach in doc.Attachments ?? Enumerable.Empty<IDocument>())
                {
                    int attachCode = _wcfClient.Proxy.AddAttachmentToDocument(documentCode, _documentMapper.GetDTO(attach));
                    SendContent(attach.Content, b => _wcfClient.Proxy.AppendAttachContent(attachCode, b), isHalted);

                    foreach (ISignature sign in attach.Signatures)
                    {
                        int signCode = _wcfClient.Proxy.AddSignatureToAttachment(attachCode, _signMapper.GetDTO(sign));
                        SendContent(sign.Content, b => _wcfClient.Proxy.AppendSignatureContent(signCode, b), isHalted);
                    }
                }
            }
        }

        /// <summary>
        /// The next chunk is asked from the current stream length until the server reports no
        /// bytes remaining; the stream is rewound at the end. A halt before that throws.
        /// </summary>
        private void GetContent(Stream content, Func<long, ContentDTO> getContent, Func<bool> isHalted)
        {
            long pos = 0L;
            bool finished;
            do
            {
                ContentDTO part = getContent(pos);
                content.WriteData(part.Content);
                // The next offset is the stream length rather than a running total, so the stream
                // is expected to start empty. For example, a first chunk of 1000 bytes with 500
                // remaining gives pos 1000, and the next chunk of 500 with 0 remaining finishes
                // the loop.
                pos = content.Length;
                finished = part.RemainingBytesCount == 0;
            }
            while (!finished && !isHalted());
            // Halt is checked only after a chunk that is not the last one, so a download that is
            // already complete is never reported as interrupted.
            if (!finished) throw new Exception("Прервано пользователем");
            content.Position = 0;
        }

        protected long GetConnectionSerialNumber(IConnection connection)
        {
            // The server looks up the connection by company sync identifier and e-mail, and a null
            // answer means no matching connection exists there.
            var serialNumber = _wcfClient.Proxy.GetConnectionSerialNumber(connection.Company.SyncIdentifier, connection.Email);
            if (serialNumber == null)
                throw new Exception("На сервере не найдено подключение {0}. Произведите синхронизацию параметров подключений ФСГС в настройках компании."
                    .SetParams(connection.Email));
            return (long)serialNumber;
        }
    }
}
