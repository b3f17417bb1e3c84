/*
 * Client side of a WCF synchronization protocol: it signs in with a certificate challenge, then
 * moves connection settings, document exchanges, transactions, documents and signatures between
 * local entities and the server. Server writes follow a start, add, end pattern: the start call
 * returns an integer code, later calls use that code to attach data, and the end call closes the
 * operation. For connection operations, a break call abandons the pending work instead. Binary
 * content moves in chunks through GetContent and SendContent, with a halt callback checked between
 * steps. Every operation that returns an OperationStatus logs any exception and reports failure in
 * the status instead of throwing. All calls share the proxy in _wcfClient, which ReconnectOnFault
 * replaces after a channel fault.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Synchronization;
using TORDALOR.Utility.Misc;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.PfrSyncServiceProxy.PfrSyncService;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Streams;
using ConnectionDTO=LANBEREL.PfrSyncServiceProxy.PfrSyncService.ConnectionDTO;
using ExchangeDTO=LANBEREL.PfrSyncServiceProxy.PfrSyncService.ExchangeDTO;
using HistoryRecordDTO=LANBEREL.PfrSyncServiceProxy.PfrSyncService.HistoryRecordDTO;
using DocumentDTO=LANBEREL.PfrSyncServiceProxy.PfrSyncService.DocumentDTO;
using SignatureDTO = LANBEREL.PfrSyncServiceProxy.PfrSyncService.SignatureDTO;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.Interface.Services;
using System.Security.Cryptography.X509Certificates;
using System.IO;

using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;

namespace LANBEREL.Pfr.LogicLayer.Synchronization
{
    /// <summary>
    /// Proxy handling and the self certificate come from the base class, which holds the proxy in
    /// _wcfClient, the proxy factory in _wcfProxyAccessor, the certificate in _selfCert and the
    /// client version in _clientVersion; these are used throughout this class.
    /// </summary>
    public class WCFSyncClient : BaseWCFSyncClient<PfrSyncWCFServiceClient, IPfrSyncWCFService>, ISynchronizationClient, IAuthenticatedSyncClient
    {
        /// <summary>
        /// The mappers copy data between local entities and the service DTOs in both directions;
        /// each one is created once in the constructor and reused for every call.
        /// </summary>
        private ConnectionInfoMapper _connectionMapper;
        private ExchangeDTOMapper _exchangeMapper;
        private TransactionMapper _transactionMapper;
        private DocumentDTOMapper _documentMapper;
        private SignatureDTOMapper _signMapper;
        private HistoryDTOMapper _historyMapper;
        private ILoggerFacade _logger;
        private DepartmentMapper _depMapper;
        private IPfrDalFacade _dalFacade;
        private IPfrUoWService _uowService;
        private IPfrReportingStatisticRepository _statistic;
        private SignDelegate _signDelegate;

        /// <summary>
        /// The signing delegate, logger, DAL facade and statistics repository are stored as given.
        /// The base class receives the proxy accessor, the certificate and the version.
        /// </summary>
        public WCFSyncClient(Func<IWCFProxyHelper<PfrSyncWCFServiceClient, IPfrSyncWCFService>> wcfClientAccessor, SignDelegate signDelegate, ILoggerFacade logger, 
            IPfrUoWService uowService, IPfrDalFacade dalFacade, X509Certificate2 selfCertificate, IPfrReportingStatisticRepository statistic, Version clientVersion)
            : base(wcfClientAccessor, selfCertificate, clientVersion)
        {
            _logger = logger;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _statistic = statistic;
            _signDelegate = signDelegate;

            _depMapper = new DepartmentMapper();
            // The connection mapper gets the same department mapper instance that the class uses
            // directly, so both paths map departments the same way.
            _connectionMapper = new ConnectionInfoMapper(_depMapper);

            // The exchange mapper gets a factory that creates a new local exchange bound to a
            // given connection, so that mapping a server DTO can produce a fresh repository
            // entity.
            _exchangeMapper = new ExchangeDTOMapper(c=>_dalFacade.Repositories.ExchangeRepository.CreateNew().ForConnection(c).Done());
            _transactionMapper = new TransactionMapper();
            _documentMapper = new DocumentDTOMapper();
            _signMapper = new SignatureDTOMapper();
            _historyMapper = new HistoryDTOMapper();
        }

        /// <summary>
        /// Releases the proxy helper held by the base class, if there is one.
        /// </summary>
        public void Dispose()
        {
            if (_wcfClient != null)
                _wcfClient.Dispose();
        }

        /// <summary>
        /// Challenge-response sign-in: the certificate's raw bytes start the handshake, and the
        /// server returns random data. That data is signed through the injected delegate, and the
        /// signature is sent back to finish the handshake. Only after that is the client version
        /// checked. The method returns this instance, so callers can use the signed-in client
        /// directly.
        /// </summary>
        public  IAuthenticatedSyncClient Authenticate(X509Certificate2 certificate)
        {
            // The random challenge is wrapped in a stream and disposed once the signed reply has
            // been sent.
            using (Stream random = _wcfClient.Proxy.BeginAutheticate(certificate.RawData).Random.AsStream())
            {
                // The signing delegate expects the thumbprint converted to a spaced hex string
                // rather than the raw thumbprint text.
                string hex = certificate.Thumbprint.StringToHex().HexToSpacedString();
                byte[] firstSignature;

                byte[] signedRandom = _signDelegate(hex, random, out firstSignature);

                _wcfClient.Proxy.EndAuthenticate(signedRandom);
            }

            CheckVersionResult result = _wcfClient.Proxy.CheckCriticalClientVersion(_clientVersion.ToString());
            // An outdated client gets a SyncCriticalVersionException that names the minimum
            // version reported by the server, so it cannot continue to sync with an authenticated
            // but rejected version.
            if (!result.ClientVersionIsCorrect)
            {
                throw new SyncCriticalVersionException("Для корректной синхронизации требуется версия программы не ниже {0}. Обновите программу.".SetParams(result.CriticalVersionString));
            }

            return this;
        }

        public bool IsSyncAccountConnectionExist(string syncAccountIdentifier, string syncIdentifier)
        {
            return _wcfClient.Proxy.IsSyncAccountConnectionExist(syncAccountIdentifier, syncIdentifier);
        }

        /// <summary>
        /// Returns true when the server reports no other connection with this email, which is the
        /// opposite of the server call's result.
        /// </summary>
        public bool IsSaveConnectionAllow(string syncAccountIdentifier, string syncIdentifier, string email)
        {
            return !_wcfClient.Proxy.IsAnotherConnectionWithSameEmailExist(syncAccountIdentifier, syncIdentifier, email);
        }

        /// <summary>
        /// Creating a connection is a server-side pending operation identified by
        /// tempConnectionCode. If another connection already uses the same email, the user is asked
        /// through askAction; declining breaks the pending operation and returns failure. If the
        /// server asks for it, the department is merged. The end call commits the operation and
        /// returns the server identifier, which is stored on the connection and saved locally.
        /// </summary>
        public OperationStatus SetConnectionInfo(IConnection connection, IEnumerable<string> connectionsWithSameDepartmentSyncIdentifiers, Func<bool> askAction)
        {
            try
            {
                ConnectionDTO connectionData = new ConnectionDTO();
                PfrDepartmentDTO depData = new PfrDepartmentDTO();

                MapConnectionToData(connection, connectionData, depData);

                ConnectionOperationResultDTO connectionResult = _wcfClient.Proxy.StartCreateConnectionInfo(
                connection.Company.SyncIdentifier,
                connectionData,
                depData, 
                connectionsWithSameDepartmentSyncIdentifiers.ToArray());

                int tempConnectionCode = connectionResult.tempConnectionCode;
                if (_wcfClient.Proxy.IsAnotherConnectionWithSameEmailExistByTempCode(tempConnectionCode))
                {
                    if (!askAction())//лямбда с запросом/вопросом к пользователю
                    {
                        // Breaking the pending operation releases the temporary code; without this
                        // the server would keep an unfinished creation.
                        _wcfClient.Proxy.BreakCreateOrUpdateConnection(tempConnectionCode);
                        return new OperationStatus {IsSuccess = false};
                    }
                }

                if (connectionResult.NeedMergeDepartment)
                {
                    _wcfClient.Proxy.MergeDepartmentByTempCode(tempConnectionCode);
                }

                var id = _wcfClient.Proxy.EndCreateConnectionInfo(tempConnectionCode);
                connection.SyncIdentifier = id;
                // The local save happens only after the server has committed. If the save throws,
                // the server connection already exists, but the status still reports failure.
                _dalFacade.Repositories.ConnectionRepository.Save(connection);
                                
                return new OperationStatus { IsSuccess = true};
            }
            catch(Exception ex)
            {                
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Follows the same pending-operation steps as SetConnectionInfo, but with differences: the
        /// department merge runs before the email check, the user is not asked, and a duplicate
        /// email always breaks the update with a fixed error message. No identifier is returned or
        /// saved locally.
        /// </summary>
        public OperationStatus UpdateCompanyInfo(IConnection connection, IEnumerable<string> connectionsWithSameDepartmentSyncIdentifiers)
        {
            try
            {
                ConnectionDTO connectionData = new ConnectionDTO();
                PfrDepartmentDTO depData = new PfrDepartmentDTO();

                MapConnectionToData(connection, connectionData, depData);

                ConnectionOperationResultDTO connectionResult = _wcfClient.Proxy.StartUpdateConnectionInfo(
                connection.Company.SyncIdentifier,
                connectionData,
                depData, 
                connectionsWithSameDepartmentSyncIdentifiers.ToArray());

                int tempConnectionCode = connectionResult.tempConnectionCode;
                if (connectionResult.NeedMergeDepartment)
                {
                    _wcfClient.Proxy.MergeDepartmentByTempCode(tempConnectionCode);
                }

                if (_wcfClient.Proxy.IsAnotherConnectionWithSameEmailExistByTempCode(tempConnectionCode))
                {
                    _wcfClient.Proxy.BreakCreateOrUpdateConnection(tempConnectionCode);
                    return new OperationStatus {IsSuccess = false, ErrorDescription = "На сервере уже существует подключение с таким Email."};
                }

                _wcfClient.Proxy.EndUpdateConnectionInfo(tempConnectionCode);

                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Fills the connection and its main department from the server. If the server returns no
        /// connection DTO, the local connection stays unchanged and the call still reports success.
        /// </summary>
        public OperationStatus GetConnectionData(IConnection connection)
        {
            try
            {
                KeyValuePair<ConnectionDTO, PfrDepartmentDTO> info = _wcfClient.Proxy.GetConnectionInfo( connection.Company.SyncIdentifier , connection.SyncIdentifier);
                if (info.Key != null)
                {
                    _connectionMapper.MapInfoToConnection(connection, info.Key);
                    _depMapper.MapDataToDepartment(connection.MainPfrDepartment, info.Value);
                }
                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Merges the server's connections for a company into the caller's collection, which is
        /// changed in place. Server entries are matched to local connections by email. An unmatched
        /// entry creates a new connection with a new main department and adds it to the collection,
        /// and each matched or created connection is then overwritten from the server data. Local
        /// connections that the server does not return are left alone. A null or empty server
        /// result changes nothing and still reports success.
        /// </summary>
        public OperationStatus GetConnectionsData(ICompany company, ICollection<IConnection> connections)
        {
            try
            {
                Dictionary<ConnectionDTO, PfrDepartmentDTO> infos = _wcfClient.Proxy.GetConnectionsInfo(company.SyncIdentifier);

                if (infos.IsNotNull() && infos.Count() > 0)
                {
                    foreach (KeyValuePair<ConnectionDTO, PfrDepartmentDTO> info in infos)
                    {
                        var connection = connections.FirstOrDefault(c => c.Email == info.Key.Email);
                        if (connection == null)
                        {
                            connection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(company).Done();
                            connection.MainPfrDepartment = _dalFacade.Repositories.PFRDepartmentRepository.CreateNew().Done();
                            connections.Add(connection);
                        }

                        _connectionMapper.MapInfoToConnection(connection, info.Key);
                        _depMapper.MapDataToDepartment(connection.MainPfrDepartment, info.Value);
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

        /// <summary>
        /// Maps every local connection into a pair of connection and department DTOs. The server
        /// then decides whether the whole set matches its current state for the account. Exceptions
        /// are not caught here.
        /// </summary>
        public bool IsActualConnections(string syncAccountIdentifier, IEnumerable<IConnection> connections)
        {
            Dictionary<ConnectionDTO, PfrDepartmentDTO> infos = new Dictionary<ConnectionDTO, PfrDepartmentDTO>();
            foreach (IConnection connection in connections)
            {
                ConnectionDTO connectionData = new ConnectionDTO();
                PfrDepartmentDTO depData = new PfrDepartmentDTO();

                MapConnectionToData(connection, connectionData, depData);
                infos.Add(connectionData, depData);
            }

            return _wcfClient.Proxy.IsActualConnectionsInfo(syncAccountIdentifier, infos);
        }

        /// <summary>
        /// Single-connection form of IsActualConnections, checked against the connection's company
        /// identifier.
        /// </summary>
        public bool IsActualConnection(IConnection connection)
        {
            ConnectionDTO connectionData = new ConnectionDTO();
            PfrDepartmentDTO depData = new PfrDepartmentDTO();

            MapConnectionToData(connection, connectionData, depData);

            return _wcfClient.Proxy.IsActualConnectionInfo(connection.Company.SyncIdentifier, connectionData, depData);
        }

        /// <summary>
        /// Shared by every method that sends connection data, so connection and department fields
        /// are always mapped together.
        /// </summary>
        private void MapConnectionToData(IConnection connection, ConnectionDTO connectionData, PfrDepartmentDTO departmentData)
        {
            _connectionMapper.MapConnectionToInfo(connection, connectionData);
            _depMapper.MapDepartmentToData(connection.MainPfrDepartment, departmentData);
        }

        /// <summary>
        /// Asks for at most portionCount exchanges after the last synced one. For example, with
        /// LastSyncExchangeNumber 41 and portionCount 10, the request starts at 42. Each DTO
        /// becomes a new local exchange and is paired with its server serial number, which later
        /// goes to GetExchange. An unknown connection makes GetConnectionSerialNumber throw, and
        /// that exception reaches the caller.
        /// </summary>
        public IDictionary<IDocumentExchange, long?> GetExchanges(IConnection connection, int portionCount)
        {
            return _wcfClient.Proxy.GetSeveralExchangesFor(connection.Company.SyncIdentifier, connection.LastSyncExchangeNumber + 1, GetConnectionSerialNumber(connection), portionCount)
                .ToDictionary(x=>_exchangeMapper.GetExchange(x, connection), x=>x.SerialNumber);
        }

        /// <summary>
        /// Adds every server history record of the exchange as a local record. The server action
        /// value is cast to the local enum, and the mapper then copies the remaining fields. If a
        /// record fails partway, the records already added stay on the exchange, and IsSynchronized
        /// is not set.
        /// </summary>
        public OperationStatus GetExchange(IDocumentExchange exchange, long serialNumber)
        {
            try
            {
                foreach (var h in _wcfClient.Proxy.GetHistoryRecordsForExchange(serialNumber))
                {
                    var history = exchange.AddPfrHistoryRecord((global::LANBEREL.Pfr.DAL.Enums.DocumentExchangeHistoryAction)h.Action, h.Date, h.Details);
                    _historyMapper.MapFromDTO(history, h);
                }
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
        /// Same windowing as GetExchanges, but starting from LastSyncTransactionNumber + 1. The
        /// server dictionary is returned unmapped, with transaction DTOs as keys.
        /// </summary>
        public IDictionary<TransactionDTO, string> GetTransactions(IConnection connection, int portionCount)
        {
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

        /// <summary>
        /// Downloads a transaction in a fixed order: MIME content, then ZIP content, then each
        /// document with its content and signatures. The halt callback is passed to every chunked
        /// download.
        /// </summary>
        public OperationStatus GetTransaction(ITransaction transaction, long serialNimber, Func<bool> isHalted, IConnection connection)
        {
            try
            {
                //внедряем метод загрузки контента транзакции, т.к. сущность не знает как её загружать
                GetContent(transaction.MimeContent, b => _wcfClient.Proxy.GetTransactionMimeContent(serialNimber, b ), isHalted);
                GetContent(transaction.ZipContent, b => _wcfClient.Proxy.GetTransactionZipContent(serialNimber, b), isHalted);                

                var documents = _wcfClient.Proxy.GetDocumentsForTransaction(serialNimber);

                foreach (DocumentDTO documentDTO in documents)
                {
                    // Each document is a new local entity bound to the connection and given the
                    // server creation date before the mapper fills the other fields.
                    IDocument document = _dalFacade.Repositories.DocumentRepository.CreateNew().
                        ForConnection(connection).
                        CreationDate(documentDTO.CreationDate).
                        Done();
                    _documentMapper.MapFromDTO(document, documentDTO);

                    //внедряем метод загрузки контента документа, т.к. сущность не знает как её загружать
                    GetContent(document.Content, b => _wcfClient.Proxy.GetDocumentContent(documentDTO.SerialNumber.Value, b), isHalted);

                    // The signature list is requested with both the transaction serial and the
                    // document serial.
                    var signs = _wcfClient.Proxy.GetSignaturesForDocument(serialNimber, documentDTO.SerialNumber.Value);

                    foreach (SignatureDTO signDTO in signs)
                    {
                        // Signature bytes are downloaded into a temporary stream, which is
                        // disposed as soon as AddSignature and the mapping have returned.
                        using (Stream signMemoryStream = StreamLocator.GetTempStream())
                        {
                            GetContent(signMemoryStream, b => _wcfClient.Proxy.GetSignatureContent(signDTO.SerialNumber.Value, b), isHalted);

                            var sign = document.AddSignature(signMemoryStream, signDTO.CertThumbprint, signDTO.Name);
                            _signMapper.MapFromDTO(sign, signDTO);
                        }
                    }

                    // A document is attached to the transaction only after its content and all of
                    // its signatures have been downloaded.
                    transaction.AddDocument(document);
                }
                // The transaction is marked synchronized after all its parts have been read.
                // A halt inside GetContent throws, so a halted transaction is not marked
                // synchronized.
                transaction.IsSynchronized = true;
                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Uploads a new exchange. The start call sends the company, the connection, the exchange
        /// and all of its history records, and returns the exchange code. Each transaction is then
        /// uploaded in full, and the end call closes the exchange. The exchange and its
        /// transactions are marked synchronized only after the end call succeeds. On failure the
        /// local flags stay unchanged, and the proxy is rebuilt if its channel faulted.
        /// </summary>
        public OperationStatus SendExchange(IDocumentExchange exchange, IConnection connection, Func<bool> isHalted)
        {
            try
            {
                int exchangeCode = _wcfClient.Proxy.StartCreateExchange(
                    connection.Company.SyncIdentifier,
                    _connectionMapper.GetDTO(connection), 
                    _exchangeMapper.GetDTO(exchange),
                    exchange.HistoryRecords.Select(h => _historyMapper.GetDTO(h)).ToArray());
                foreach (ITransaction transaction in exchange.Transactions)
                {
                    AddTransaction(exchangeCode, transaction, isHalted);                    
                    // The halt callback is also checked between transactions, so a halt that
                    // arrives after a transaction's last chunk still stops the exchange before the
                    // end call.
                    if (isHalted()) throw new Exception("Прервано пользователем");
                }
                _wcfClient.Proxy.EndCreateExchange(exchangeCode);

                exchange.IsSynchronized = true;
                foreach (ITransaction transaction in exchange.Transactions)
                {
                    transaction.IsSynchronized = true;
                }
                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                //переподключаемся в случае падения клиента WCF
                ReconnectOnFault();
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Updates an existing server exchange. History records are compared by identifier text,
        /// and only those the server lacks are added. Each unsynchronized transaction is either
        /// updated, when the server already has one with the same identifier, or uploaded in full.
        /// After the end call, all transactions of the exchange are marked synchronized, including
        /// those that were skipped.
        /// </summary>
        public OperationStatus UpdateExchange(IDocumentExchange exchange, IConnection connection, Func<bool> isHalted)
        {
            try
            {
                var exchangeCode = _wcfClient.Proxy.StartUpdateExchange(
                    _exchangeMapper.GetDTO(exchange));
                var existingHistory = _wcfClient.Proxy.GetHistoryRecordsForExchangeByCode(exchangeCode);

                foreach (var history in exchange.HistoryRecords)
                {
                    if (!existingHistory.Any(h => h.Identifier == history.Identifier.ToString()))
                    {
                        _wcfClient.Proxy.AddHistoryActionToExchange(exchangeCode, _historyMapper.GetDTO(history));
                    }
                }

                var exchangeTransactions = _wcfClient.Proxy.GetTransactionsForExchange(exchangeCode);
                foreach (ITransaction transaction in exchange.Transactions.Where(t => !t.IsSynchronized))
                {
                    var condition = new Func<TransactionDTO, bool>(t => t.Identifier == transaction.Identifier.ToString());
                    // For a known transaction, only its data is sent again. The value stored in
                    // the server dictionary identifies the target, and the content is not uploaded
                    // again.
                    if (exchangeTransactions.Any(t => condition(t.Key)))
                    {
                        _wcfClient.Proxy.UpdateTransactionData(
                            exchangeTransactions.First(t => condition(t.Key)).Value,
                            _transactionMapper.GetDTO(transaction));
                    }
                    else
                    {
                        AddTransaction(exchangeCode, transaction, isHalted);
                    }

                    if (isHalted()) throw new Exception("Прервано пользователем");
                }
                
                _wcfClient.Proxy.EndUpdateExchange(exchangeCode);

                
                exchange.IsSynchronized = true;
                foreach (ITransaction transaction in exchange.Transactions)
                {
                    transaction.IsSynchronized = true;
                }
                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                //переподключаемся в случае падения клиента WCF
                ReconnectOnFault();
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Sends the category, direction and type of many exchanges in one call, keyed by exchange
        /// identifier text. Unlike the status-returning methods, this one logs and then rethrows.
        /// </summary>
        public void UpdateExchangesProperties(IEnumerable<IDocumentExchange> exchanges)
        {
            try
            {
                _wcfClient.Proxy.UpdateExchanges(exchanges.Select(e => new UpdateExchangeDTO
                {
                    Category = (int)e.Categories,
                    Direction = (byte)e.Direction,
                    ExchangeIdentifier = e.Identifier.ToString(),
                    Type = (byte)e.Type
                }).ToArray());
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                throw;
            }
        }

        /// <summary>
        /// Builds the server tree top-down: the transaction first, then its MIME and ZIP content,
        /// then each document with its content, then each signature with its content. Every add
        /// call returns a code, and the child calls that follow use that code as the parent key.
        /// This is why the order cannot change.
        /// </summary>
        protected void AddTransaction(int exchangeCode, ITransaction transaction, Func<bool> isHalted)
        {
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
            }
        }

        /// <summary>
        /// Downloads content in chunks. Each request passes the current stream length as the
        /// offset. For example, if the first part carries 1000 bytes with 500 remaining, the next
        /// request asks from offset 1000; if that part reports 0 remaining, the loop ends.
        /// </summary>
        private void GetContent(Stream content, Func<long, ContentDTO> getContent, Func<bool> isHalted)
        {
            long pos = 0L;
            bool flag = false;
            do
            {
                ContentDTO part = getContent(pos);

                content.WriteData(part.Content);
                pos = content.Length;
                // The loop stops only when the server reports no remaining bytes, or when the
                // caller halts. On a halt the stream keeps whatever partial content it already
                // has, and an exception is raised after the loop.
                flag = part.RemainingBytesCount == 0;
            }
            while (!flag && !isHalted());
            if (!flag) throw new Exception("Прервано пользователем");
            // The stream is rewound after a complete download, so the entity that owns it can read
            // it from the start.
            content.Position = 0;
        }

        /// <summary>
        /// A faulted WCF channel cannot be reused, so a fresh proxy is taken and signed in again.
        /// Authenticate also re-checks the client version, so it can throw; that exception is
        /// logged, and the caller still returns its failure status.
        /// </summary>
        private void ReconnectOnFault()
        {
            // Only a faulted channel is replaced. Other exceptions keep the current proxy.
            if (_wcfClient.Proxy.State == System.ServiceModel.CommunicationState.Faulted)
            {
                try
                {
                    // Replacing the shared field means every later call on this client uses the
                    // new proxy.
                    _wcfClient = _wcfProxyAccessor();
                    Authenticate(_selfCert);
                }
                catch (Exception authEx)
                {
                    _logger.Log(authEx.FullMessage(), Category.Exception, Priority.Medium);
                }
            }
        }

        /// <summary>
        /// Looks up the server serial number of the connection by company identifier and email. A
        /// null result throws an exception asking the user to sync the connection settings in the
        /// company settings. GetExchanges and GetTransactions call this method outside any catch,
        /// so they throw too.
        /// </summary>
        protected long GetConnectionSerialNumber(IConnection connection)
        {
            var serialNumber = _wcfClient.Proxy.GetConnectionSerialNumberByEmail(connection.Company.SyncIdentifier, connection.Email);
            if (serialNumber == null) throw new
                Exception("На сервере не найдено подключение {0}. Произведите синхронизацию параметров подключений ПФР в настройках компании."
                .SetParams(connection.Email));
            return (long)serialNumber;
        }
    }
}
