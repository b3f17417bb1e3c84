/*
 * Synchronizes local connections, document exchanges and transactions with a remote WCF service
 * through a shared proxy, `_wcfClient`. Authenticate signs a server challenge with the client
 * certificate, checks the minimum client version and returns the same instance. Connection methods
 * copy settings both ways through ConnectionInfoMapper. Downloads pull exchange history, then
 * transaction content, documents, signatures and attachments in chunks through GetContent. Uploads
 * open a server-side exchange, add each transaction through AddTransaction and close the exchange
 * with an End call. Most operations log exceptions and return them as an OperationStatus, while
 * several query methods let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using TORDALOR.Utility.Misc;
using LANBEREL.PribevioSyncServiceProxy.PribevioSyncService;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Synchronization;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Streams;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
    /// <summary>
    /// Is a single client over one proxy that is replaced only when its channel faults. Each method
    /// works on whatever proxy `_wcfClient` holds at call time.
    /// </summary>
    public class WCFSyncClient : BaseWCFSyncClient<PribevioSyncWCFServiceClient, IPribevioSyncWCFService>, ISynchronizationClient, IAuthenticatedSyncClient
    {
        /// <summary>
        /// The mappers copy fields between local entities and service DTOs. They are created once
        /// per client and shared by all operations.
        /// </summary>
        private ConnectionInfoMapper _connectionMapper;
        private ExchangeDTOMapper _exchangeMapper;
        private HistoryDTOMapper _historyMapper;
        private TransactionDTOMapper _transactionMapper;
        private DocumentDTOMapper _documentMapper;
        private SignatureDTOMapper _signMapper;
        private AttachmentDTOMapper _attachMapper;

        private ILoggerFacade _logger;
        private IPribevioUoWService _uowService;
        private IPribevioDalFacade _dalFacade;
        private IPribevioReportingStatisticRepository _statistic;
        private SignDelegate _signDelegate;


        public WCFSyncClient(
            Func<IWCFProxyHelper<PribevioSyncWCFServiceClient, IPribevioSyncWCFService>> wcfProxyAccessor, SignDelegate signDelegate,
            ILoggerFacade logger, X509Certificate2 selfCertificate, IPribevioUoWService uowService, IPribevioDalFacade dalFacade, IPribevioReportingStatisticRepository statistic, Version clientVersion )
            : base(wcfProxyAccessor, selfCertificate, clientVersion)
        {
            _logger = logger;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _statistic = statistic;
            _signDelegate = signDelegate;

            _connectionMapper = new ConnectionInfoMapper();
            // The lambda creates a new exchange record for a connection through the exchange
            // repository. It reads `_dalFacade` only when invoked, so the order of assignments in
            // the constructor does not matter for it.
            _exchangeMapper = new ExchangeDTOMapper(c => _dalFacade.Repositories.ExchangeRepository.CreateNew().ForConnection(c).Done());
            _historyMapper = new HistoryDTOMapper();
            _transactionMapper = new TransactionDTOMapper();
            _documentMapper = new DocumentDTOMapper();
            _signMapper = new SignatureDTOMapper();
            _attachMapper = new AttachmentDTOMapper();
        }


        #region ISyncClient Members

        /// <summary>
        /// Releases only the proxy helper. The injected logger, facade and repositories belong to
        /// the caller.
        /// </summary>
        public void Dispose()
        {
            if (_wcfClient != null)
                _wcfClient.Dispose();
        }

        /// <summary>
        /// Runs a challenge-response sign-in. The server receives the raw certificate and returns
        /// random data, which is handed as a stream to the sign delegate together with the
        /// certificate thumbprint in hex form. The signature is then sent back to complete the
        /// sign-in. ReconnectOnFault also calls this with the client's own certificate.
        /// </summary>
        public IAuthenticatedSyncClient Authenticate(X509Certificate2 certificate)
        {
            using (var certificateStream = _wcfClient.Proxy.BeginAutheticate(certificate.RawData).Random.AsStream())
            {
                byte[] random;
                var signature = _signDelegate(certificate.Thumbprint.StringToHex().HexToSpacedString(), certificateStream, out random);
                _wcfClient.Proxy.EndAuthenticate(signature);
            }

            // The version check runs only after the sign-in. An outdated client gets a
            // SyncCriticalVersionException carrying the server's minimum version rather than a
            // status value.
            var result = _wcfClient.Proxy.CheckCriticalClientVersion(_clientVersion.ToString());
            if (!result.ClientVersionIsCorrect)
                throw new SyncCriticalVersionException("Для корректной синхронизации требуется версия программы не ниже {0}. Обновите программу.".SetParams(result.CriticalVersionString));

            return this;
        }

        public bool IsSyncAccountConnectionExist(string syncAccountIdentifier)
        {
            return _wcfClient.Proxy.IsSyncAccountConnectionExist(syncAccountIdentifier);
        }

        public bool IsSyncAccountConnectionExist(string syncAccountIdentifier, string email)
        {
            return _wcfClient.Proxy.IsSyncAccountConnectionExistFor(syncAccountIdentifier, email);
        }

        /// <summary>
        /// Decides between update and create by asking the server whether a connection already
        /// exists for this company and email. Either branch is a Start/End pair, where the code
        /// returned by Start identifies the pending operation to End. Any failure, including the
        /// existence check, is logged and returned as an unsuccessful status.
        /// </summary>
        public OperationStatus SetConnectionToServer(IConnection connection)
        {
            try
            {
                var info = new ConnectionDTO();
                _connectionMapper.MapConnectionToInfo(connection, info);

                if (_wcfClient.Proxy.IsSyncAccountConnectionExistFor(connection.Company.SyncIdentifier, connection.Email))
                {
                    var retCode = _wcfClient.Proxy.StartUpdateConnection(connection.Company.SyncIdentifier, info);
                    _wcfClient.Proxy.EndUpdateConnection(retCode);
                }
                else
                {
                    var retCode = _wcfClient.Proxy.StartCreateConnection(connection.Company.SyncIdentifier, info);
                    _wcfClient.Proxy.EndCreateConnection(retCode);
                }

                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        public OperationStatus GetConnectionFromServer(IConnection connection)
        {
            try
            {
                // First throws when no returned connection has this exact email. The comparison is
                // case-sensitive. That case is caught below and reported as a failure.
                var info = _wcfClient.Proxy.GetConnectionsInfo(connection.Company.SyncIdentifier).First(c => c.Email == connection.Email);
                _connectionMapper.MapInfoToConnection(connection, info);

                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Загрузить все соединения для заданной компании
        /// </summary>
        public OperationStatus GetConnectionsFromServer( ICompany company, ICollection< IConnection > connections )
        {
            try
            {
                // Merges server connections into the caller's collection by email. A server entry
                // with no local match gets a new connection for the company, which is added to the
                // collection. Local connections the server does not return are left untouched. A
                // null or empty result still counts as success.
                var info = _wcfClient.Proxy.GetConnectionsInfo( company.SyncIdentifier );

                if( info.IsNotNull() && info.Count() > 0 )
                {
                    foreach( var connectionInfo in info )
                    {
                        var connection = connections.FirstOrDefault( c => c.Email == connectionInfo.Email );
                        if( connection == null )
                        {
                            connection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany( company ).Done();
                            connections.Add( connection );
                        }

                        // For a newly created connection, this also sets its email, so a later
                        // entry with the same email within this loop would match it.
                        _connectionMapper.MapInfoToConnection( connection, connectionInfo );
                    }
                }

                return new OperationStatus { IsSuccess = true };
            }
            catch( Exception ex )
            {
                _logger.Log( ex.FullMessage(), Category.Exception, Priority.High );
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Has no try/catch, so service errors reach the caller instead of becoming an
        /// OperationStatus.
        /// </summary>
        public bool IsActualConnectionData(IConnection connection)
        {
            var info = new ConnectionDTO();
            _connectionMapper.MapConnectionToInfo(connection, info);

            return _wcfClient.Proxy.IsActualConnectionInfo(connection.Company.SyncIdentifier, info);
        }

        public OperationStatus UpdateConnectionData(IConnection connection)
        {
            try
            {
                // Unlike GetConnectionFromServer, this asks for a single connection by company
                // only and does not select by email.
                var info = _wcfClient.Proxy.GetConnectionInfo(connection.Company.SyncIdentifier);
                _connectionMapper.MapInfoToConnection(connection, info);

                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Requests exchanges numbered after the last one synchronized for this connection. For
        /// example, a LastSyncExchangeNumber of 41 asks from 42. Each result maps to a local
        /// exchange as the key, with its server serial number as the value. ToDictionary throws if
        /// two results map to equal exchange objects.
        /// </summary>
        public IDictionary<IDocumentExchange, long?> GetExchanges(IConnection connection)
        {
            return _wcfClient.Proxy.GetExchangesForConnection(connection.Company.SyncIdentifier, connection.LastSyncExchangeNumber + 1, connection.Email)
                .ToDictionary(x => _exchangeMapper.GetExchange(x, connection), x => x.SerialNumber);
        }

        /// <summary>
        /// Appends each server history record to the exchange. Records added before a failure stay
        /// on the exchange, but IsSynchronized is set only after all of them are added.
        /// </summary>
        public OperationStatus GetExchange(IDocumentExchange exchange, long serialNumber)
        {
            try
            {
                foreach (var hDTO in _wcfClient.Proxy.GetHistoryRecordsForExchange(serialNumber))
                {
                    var history = exchange.AddHistoryRecord(hDTO.Action, hDTO.Date, hDTO.Details);
                    _historyMapper.MapFromDTO(history, hDTO);
                }

                exchange.IsSynchronized = true;
                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Uses the same numbering rule as GetExchanges, starting one past
        /// LastSyncTransactionNumber. The service's dictionary is returned as is.
        /// </summary>
        public IDictionary<TransactionDTO, string> GetTransactions(IConnection connection)
        {
            return _wcfClient.Proxy.GetTransactionsForConnection(connection.Company.SyncIdentifier, connection.LastSyncTransactionNumber + 1, connection.Email);
        }

        public IEnumerable<string> GetExistingExchanges(IEnumerable<string> identifiers)
        {
            // Returns whatever the service's LeaveOnlyNewExchanges call yields for these
            // identifiers. The sequence is materialized into an array first.
            return _wcfClient.Proxy.LeaveOnlyNewExchanges(identifiers.ToArray());
        }

        public IEnumerable<ExchangeDTO> GetExchangesByIdentifiers(IEnumerable<string> identifiers)
        {
            return _wcfClient.Proxy.GetExchangesBy(identifiers.ToArray());
        }

        /// <summary>
        /// Downloads a whole transaction in a fixed order: MIME content, package content, then each
        /// document with its content, signatures and attachments. A document is added to the
        /// transaction only after all its parts arrive, and IsSynchronized is set only at the very
        /// end. A halt or error at any point leaves the transaction unsynchronized and returns a
        /// failure.
        /// </summary>
        public OperationStatus GetTransaction(ITransaction transaction, long serialNimber, Func<bool> isHalted, IConnection connection)
        {
            try
            {
                GetContent(transaction.MimeContent, b => _wcfClient.Proxy.GetTransactionMimeContent(serialNimber, b), isHalted);
                GetContent(transaction.PackageContent, b => _wcfClient.Proxy.GetTransactionZipContent(serialNimber, b), isHalted);

                // GetContent throws on a halt during a download; a halt after it is turned into an
                // exception here. Either way the transaction is reported as a failure.
                if (isHalted())
                    throw new Exception("Прервано пользователем");

                var dbDocuments = _wcfClient.Proxy.GetDocumentsForTransaction(serialNimber);
                foreach (var documentDTO in dbDocuments)
                {
                    // Each document is created through the repository for the given connection,
                    // with the server's creation date. The mapper then fills the remaining fields
                    // from the DTO.
                    var document = _dalFacade.Repositories.DocumentRepository.CreateNew().ForConnection(connection).CreationDate(documentDTO.CreationDate).Done();
                    _documentMapper.MapFromDTO(document, documentDTO);

                    // SerialNumber.Value throws if the server sends a document without a serial
                    // number. That exception is caught below as a failure.
                    GetContent(document.Content, b => _wcfClient.Proxy.GetDocumentContent(documentDTO.SerialNumber.Value, b), isHalted);

                    // Signatures are looked up by both the transaction serial number and the
                    // document serial number.
                    var dbSignatures = _wcfClient.Proxy.GetSignaturesForDocument(serialNimber, documentDTO.SerialNumber.Value);
                    foreach (var signDTO in dbSignatures)
                    {
                        // The signature is downloaded into a temporary stream that is disposed
                        // once AddSignature returns. GetContent rewinds it to position 0, so
                        // AddSignature reads it from the start.
                        using (var signStream = StreamLocator.GetTempStream())
                        {
                            GetContent(signStream, b => _wcfClient.Proxy.GetSignatureContent(signDTO.SerialNumber.Value, b), isHalted);

                            var sign = document.AddSignature(signStream, signDTO.CertThumbprint);
                            _signMapper.MapFromDTO(sign, signDTO);
                        }

                        // Checking after each signature lets a halt stop a document that has many
                        // signatures before the next download starts.
                        if (isHalted())
                            throw new Exception("Прервано пользователем");
                    }

                    var dbAttachments = _wcfClient.Proxy.GetAttachmentsForDocument(serialNimber, documentDTO.SerialNumber.Value);
                    foreach (var attachDTO in dbAttachments)
                    {
                        // Attachments follow the same pattern as signatures: a temporary stream,
                        // rewound by GetContent, then passed with the file name to AddAttachment.
                        using (var attachStream = StreamLocator.GetTempStream())
                        {
                            GetContent(attachStream, b => _wcfClient.Proxy.GetAttachmentContent(attachDTO.SerialNumber.Value, b), isHalted);

                            var attach = document.AddAttachment(attachStream, attachDTO.FileName);
                            _attachMapper.MapFromDTO(attach, attachDTO);
                        }

                        if (isHalted())
                            throw new Exception("Прервано пользователем");
                    }

                    transaction.AddDocument(document);
                }

                transaction.IsSynchronized = true;
                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.High);
                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
            }
        }

        /// <summary>
        /// Uploads a new exchange. StartCreateExchange sends the exchange and its history and
        /// returns a code. Every transaction is attached under that code, and EndCreateExchange
        /// runs only after all of them are sent. The local flags are set only after the End call
        /// succeeds, so an exception or halt in between leaves everything unsynchronized for a
        /// later retry.
        /// </summary>
        public OperationStatus SendExchange(IDocumentExchange exchange, Func<bool> isHalted)
        {
            try
            {
                var code = _wcfClient.Proxy.StartCreateExchange(exchange.Connection.Company.SyncIdentifier, _exchangeMapper.GetDTO(exchange), 
                    exchange.HistoryRecords.Select(h => _historyMapper.GetDTO(h)).ToArray());

                foreach (var transaction in exchange.Transactions)
                {
                    AddTransaction(code, transaction, isHalted);

                    if (isHalted())
                        throw new Exception("Прервано пользователем");
                }

                _wcfClient.Proxy.EndCreateExchange(code);

                exchange.IsSynchronized = true;
                foreach (var transaction in exchange.Transactions)
                    transaction.IsSynchronized = true;

                return new OperationStatus { IsSuccess = true };
            }
            catch (Exception exx)
            {
                _logger.Log(exx.FullMessage(), Category.Exception, Priority.High);

                // A faulted WCF channel cannot be used again. The proxy is replaced and the client
                // signs in again with its own certificate, so later calls on this instance still
                // work. If that sign-in throws here, the exception is logged and the failure still
                // comes back as a status.
                ReconnectOnFault();

                return new OperationStatus { IsSuccess = false, ErrorDescription = exx.Message };
            }
        }

        /// <summary>
        /// Updates an exchange that already exists on the server. History records whose identifiers
        /// the server lacks are sent. For example, with local records A, B and C and remote records
        /// A and C, only B is sent. Of the transactions not yet synchronized, those known remotely
        /// are updated in place and the rest are uploaded in full.
        /// </summary>
        public OperationStatus UpdateExchange( IDocumentExchange exchange, Func<bool> isHalted )
        {
            try
            {
                var exchangeCode = _wcfClient.Proxy.StartUpdateExchange( _exchangeMapper.GetDTO( exchange ) );

                var remoteHistory = _wcfClient.Proxy.GetHistoryRecordsForExchangeByCode( exchangeCode );
                foreach( var history in exchange.HistoryRecords )
                {
                    if( !remoteHistory.Any( h => h.Identifier == history.Identifier.ToString() ) )
                        _wcfClient.Proxy.AddHistoryActionToExchange( exchangeCode, _historyMapper.GetDTO( history ) );
                }

                // Maps each remote transaction DTO to a server-side value. For a transaction with
                // a matching identifier, that value is what UpdateTransactionData receives.
                var remoteTransHash = _wcfClient.Proxy.GetTransactionsForExchange( exchangeCode );
                foreach( var transaction in exchange.Transactions.Where( t => !t.IsSynchronized ) )
                {
                    if( remoteTransHash.Any( t => t.Key.Identifier == transaction.Identifier.ToString() ) )
                    {
                        // Only the transaction's data is updated in this branch. Its content,
                        // documents, signatures and attachments are not resent.
                        _wcfClient.Proxy.UpdateTransactionData( remoteTransHash.First( t => t.Key.Identifier == transaction.Identifier.ToString() ).Value, _transactionMapper.GetDTO( transaction ) );
                    }
                    else
                    {
                        AddTransaction( exchangeCode, transaction, isHalted );
                    }

                    if( isHalted() )
                        throw new Exception( "Прервано пользователем" );
                }

                _wcfClient.Proxy.EndUpdateExchange( exchangeCode );

                // All transactions are marked synchronized here, including those skipped above
                // because they were already synchronized.
                exchange.IsSynchronized = true;
                foreach( var transaction in exchange.Transactions )
                    transaction.IsSynchronized = true;

                return new OperationStatus { IsSuccess = true };
            }
            catch( Exception exx )
            {
                _logger.Log( exx.FullMessage(), Category.Exception, Priority.High );

                // Same recovery as in SendExchange. A faulted channel gets a new proxy and a new
                // sign-in before the failure is returned.
                ReconnectOnFault();

                return new OperationStatus { IsSuccess = false, ErrorDescription = exx.Message };
            }
        }

        /// <summary>
        /// Sends one transaction under an open exchange. Each Add call returns a server code that
        /// scopes the Append calls after it: transaction, then document, then each signature and
        /// attachment. Contents go up in the order MIME, package, then per document its content,
        /// signatures and attachments. The order of the calls is the order of these parents.
        /// </summary>
        protected void AddTransaction(int exchangeCode, ITransaction transaction, Func<bool> isHalted)
        {
            // Halt handling within a transaction relies on what SendContent does with isHalted. No
            // halt check is made between documents here.
            var transactionCode = _wcfClient.Proxy.AddTransactionToExchange(exchangeCode, _transactionMapper.GetDTO(transaction));
            SendContent(transaction.MimeContent, b => _wcfClient.Proxy.AppendMimeContentToTransaction(transactionCode, b), isHalted);
            SendContent(transaction.PackageContent, b => _wcfClient.Proxy.AppendZipContentToTransaction(transactionCode, b), isHalted);

            foreach (var document in transaction.Documents)
            {
                var documentCode = _wcfClient.Proxy.AddDocumentToTransaction(transactionCode, _documentMapper.GetDTO(document));
                SendContent(document.Content, b => _wcfClient.Proxy.AppendDocumentContent(documentCode, b), isHalted);

                foreach (var signature in document.Signatures)
                {
                    var signCode = _wcfClient.Proxy.AddSignatureToDocument(documentCode, _signMapper.GetDTO(signature));
                    SendContent(signature.Content, b => _wcfClient.Proxy.AppendSignatureContent(signCode, b), isHalted);
                }

                foreach (var attachment in document.Attachments)
                {
                    var attachCode = _wcfClient.Proxy.AddAttachmentToDocument(documentCode, _attachMapper.GetDTO(attachment));
                    SendContent(attachment.Content, b => _wcfClient.Proxy.AppendAttachmentContent(attachCode, b), isHalted);
                }
            }
        }

        /// <summary>
        /// Downloads one piece of content in chunks into the given stream. The next offset is taken
        /// from the stream length, so the stream has to be empty, or hold only bytes already
        /// received, when the call starts. For example, after chunks of 4096 and 4096 bytes the
        /// next request asks from offset 8192. The loop ends when the server reports no remaining
        /// bytes, or when the user halts. In that case the stream keeps a partial copy and an
        /// exception is raised.
        /// </summary>
        private void GetContent(Stream content, Func<long, ContentDTO> getContent, Func<bool> isHalted)
        {
            // The first request always starts at offset 0, and at least one block is always
            // fetched, even if a halt is already requested.
            var offset = 0L;
            var leave = false;
            do
            {
                var block = getContent(offset);

                content.WriteData(block.Content);
                // Taking the offset from the stream length means a block that writes nothing would
                // ask for the same offset again.
                offset = content.Length;

                // If the final block arrives, the loop ends successfully even when a halt was
                // requested at the same time.
                leave = block.RemainingBytesCount == 0;
            }
            while (!leave && !isHalted());
            if (!leave) throw new Exception("Прервано пользователем");

            // Rewinds the stream so callers such as AddSignature and AddAttachment read from the
            // start.
            content.Position = 0L;
        }

        /// <summary>
        /// A faulted WCF channel cannot be reused, so a fresh proxy is taken and signed in again.
        /// Authenticate also re-checks the client version, so it can throw; that exception is
        /// logged, and the caller still returns its failure status.
        /// </summary>
        private void ReconnectOnFault()
        {
            // When the channel is not faulted, nothing happens, and the current proxy stays in
            // use.
            if (_wcfClient.Proxy.State == CommunicationState.Faulted)
            {
                try
                {
                    // Takes a new proxy helper from the injected factory. The faulted one is no
                    // longer referenced by this client.
                    _wcfClient = _wcfProxyAccessor();
                    Authenticate(_selfCert);
                }
                catch (Exception authEx)
                {
                    _logger.Log(authEx.FullMessage(), Category.Exception, Priority.High);
                }
            }
        }
        #endregion
    }

    #region Mappers

    /// <summary>
    /// Copies exactly three fields in each direction: mail exchange permission, email and
    /// registration number. No other connection data, such as the company, is transferred by this
    /// mapper.
    /// </summary>
    internal class ConnectionInfoMapper
    {
        public void MapConnectionToInfo(IConnection connection, ConnectionDTO info)
        {
            info.CanExchangeMail = connection.CanExchangeMail;
            info.Email = connection.Email;
            info.RegNumber = connection.RegNumber;
        }

        /// <summary>
        /// Overwrites the local email as well. In GetConnectionsFromServer, this is what gives a
        /// newly created connection its email.
        /// </summary>
        public void MapInfoToConnection(IConnection connection, ConnectionDTO info)
        {
            connection.CanExchangeMail = info.CanExchangeMail;
            connection.Email = info.Email;
            connection.RegNumber = info.RegNumber;
        }
    }

    #endregion
}
