/*
 * Acts as the client side of a WCF document-exchange synchronization service. It signs in by
 * signing a server-issued challenge and checking the client version. It pushes and pulls
 * contractors, exchanges, transactions, documents, attachments, signatures and messages. Outgoing
 * objects become DTOs through the mapper fields; incoming DTOs are mapped onto new local entities
 * made by the DAL repositories. Large contents go up through SendContent and come down in
 * offset-based chunks through GetContent. Most write operations catch every exception, log it,
 * rebuild a faulted channel through ReconnectOnFault and return a failed OperationStatus. The
 * plain query methods let exceptions reach the caller.
 */
using System;
using TORDALOR.Net;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.EdoSyncServiceProxy.EdoSyncService;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using Enums = LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.FormInfrastructure;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Synchronization;
using LANBEREL.Resources;
using LANBEREL.Utility.Comparers;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility;
using LANBEREL.Utility.Comparers;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.Crypto;
using LANBEREL.Edo.DAL.Builders;

namespace LANBEREL.Edo.LogicLayer.Synchronization
{
        /// <summary>
        /// Works on the _wcfClient, _wcfProxyAccessor, _selfCert and _clientVersion members it
        /// inherits from the base client. ReconnectOnFault can replace _wcfClient, so every call
        /// reads _wcfClient.Proxy again and never keeps a proxy reference.
        /// </summary>
        public class WCFSyncClient : BaseWCFSyncClient<EdoSyncWCFServiceClient, IEdoSyncWCFService>, ISynchronizationClient, IDisposable, IAuthenticatedSyncClient
        {
                /// <summary>
                /// One mapper per DTO kind, created once in the constructor and shared by every
                /// call on this instance.
                /// </summary>
                private ConnectionInfoMapper _connectionMapper;
                private DocumentExchangeDTOMapper _exchangeMapper;
                private TransactionDTOMapper _transactionMapper;
                private HistoryDTOMapper _historyMapper;
                private DocumentDTOMapper _documentMapper;
                private AttachmentDTOMapper _attachmentMapper;
                private SignatureDTOMapper _signMapper;
                private MessageDTOMapper _messageMapper;

                /// <summary>
                /// Supplies the empty address entity that GetContractingPartiesFor fills from a
                /// server address.
                /// </summary>
                protected readonly IContractorPartBuilder _partBuilder;

                private Microsoft.Practices.Prism.Logging.ILoggerFacade _logger;
                private IEdoDalFacade _dalFacade;
                private IEdoUoWService _uowService;
                private IEdoReportingStatisticRepository _reportingStatistic;
                /// <summary>
                /// Signs the authentication challenge; Authenticate is its only user here.
                /// </summary>
                private SignDelegate _signDelegate;
                private Func<byte[], X509Certificate2> _getCertificateFunc;

                /// <summary>
                /// The proxy accessor, own certificate and client version go to the base class. The
                /// base class keeps the accessor so ReconnectOnFault can build a new proxy later.
                /// The thumbprint lookup is handed to the signature and message mappers.
                /// </summary>
                public WCFSyncClient(Func<IWCFProxyHelper<EdoSyncWCFServiceClient, IEdoSyncWCFService>> wcfClientAccessor, SignDelegate signDelegate,
                		      Microsoft.Practices.Prism.Logging.ILoggerFacade logger, IEdoDalFacade dalFacade, IEdoUoWService uowService, X509Certificate2 selfCertificate,
                		      IEdoReportingStatisticRepository reportingStatistic, Func<byte[], X509Certificate2> getCertificateByRawFunc,
                		      Func<string, X509Certificate2> getCertificateByThumbprintFunc, Version clientVersion, IContractorPartBuilder partBuilder)
                              : base(wcfClientAccessor, selfCertificate, clientVersion)
                {
                        _logger = logger;
                        _dalFacade = dalFacade;
                        _uowService = uowService;
                        _reportingStatistic = reportingStatistic;
                        _signDelegate = signDelegate;
                        _getCertificateFunc = getCertificateByRawFunc;

                        _connectionMapper = new ConnectionInfoMapper();
                        _exchangeMapper = new DocumentExchangeDTOMapper();
                        _transactionMapper = new TransactionDTOMapper();
                        _historyMapper = new HistoryDTOMapper();
                        _documentMapper = new DocumentDTOMapper();
                        _attachmentMapper = new AttachmentDTOMapper();
                        // The signature and message mappers get the thumbprint-to-certificate
                        // lookup; the other mappers take no arguments.
                        _signMapper = new SignatureDTOMapper(getCertificateByThumbprintFunc);
                        _messageMapper = new MessageDTOMapper(getCertificateByThumbprintFunc);
                        _partBuilder = partBuilder;

                }

                /// <summary>
                /// Disposes only the proxy helper that is current now. A proxy already swapped out
                /// by ReconnectOnFault is not disposed here.
                /// </summary>
                public void Dispose()
                {
                        if (_wcfClient.IsNotNull())
                                _wcfClient.Dispose();
                }

                #region ISynchronizationClient members

                /// <summary>
                /// Uses a challenge-response handshake. The server returns a random challenge for
                /// the given certificate. The challenge is signed with that certificate and the
                /// signature is sent back. Only after that is the client version checked. The
                /// method returns this instance as the authenticated client. It is also called from
                /// ReconnectOnFault with the client's own certificate after a channel is rebuilt.
                /// </summary>
                public IAuthenticatedSyncClient Authenticate(X509Certificate2 certificate)
                {
                        // The random challenge is wrapped in a stream so the sign delegate can
                        // read it. The using block disposes that stream once EndAuthenticate has
                        // been sent.
                        using (var stream = _wcfClient.Proxy.BeginAutheticate(certificate.RawData).Random.AsStream())
                        {
                                byte[] certData;
                                // The delegate gets a display form of the certificate thumbprint,
                                // the challenge stream and an out parameter. Only the returned
                                // signature is used.
                                var signature = _signDelegate(certificate.Thumbprint.StringToHex().HexToSpacedString(), stream, out certData);
                                _wcfClient.Proxy.EndAuthenticate(signature);
                        }
                        
                        // The server decides whether this version is still allowed. The client
                        // sends its own version as a string.
                        var checkResult = _wcfClient.Proxy.CheckCriticalClientVersion(_clientVersion.ToString());
                        
                        // The message tells the user that this version is below the minimum the
                        // server needs, and gives that minimum. The exception is not caught here,
                        // so a caller of Authenticate gets it directly. Inside ReconnectOnFault it
                        // is logged instead.
                        if (!checkResult.ClientVersionIsCorrect)
                            throw new SyncCriticalVersionException("Для корректной синхронизации требуется версия программы не ниже {0}. Обновите программу.".SetParams(checkResult.CriticalVersionString));

                        return this;
                }

                /// <summary>
                /// Passes the call straight to the server. It has no catch and no reconnect, so a
                /// transport error reaches the caller.
                /// </summary>
                public Boolean IsSyncAccountConnectionExist(String syncAccountIdentifier)
                {
                        return _wcfClient.Proxy.IsSyncAccountConnectionExist(syncAccountIdentifier);
                }

                /// <summary>
                /// Maps the local connection into a new ConnectionInfoDTO and stores it on the
                /// server under the company's sync identifier. Any failure, including one in the
                /// mapper, comes back as IsSuccess false with the exception message. It does not
                /// throw.
                /// </summary>
                public OperationStatus SetCompanyInfo(IConnection connection)
                {
                        try
                        {
                                var info = new ConnectionInfoDTO();
                                _connectionMapper.MapConnectionToInfo(connection, info);
                                _wcfClient.Proxy.SetConnectionInfo(connection.Company.SyncIdentifier, info);
                                return new OperationStatus { IsSuccess = true };
                        }
                        catch (Exception ex)
                        {
                                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                // Runs after logging so a faulted channel is rebuilt before the
                                // next call. The reconnect does not retry this operation, so the
                                // result stays a failure.
                                ReconnectOnFault();
                                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
                        }
                }

                /// <summary>
                /// Works the other way from SetCompanyInfo. It reads the server's info for the
                /// company and writes it into the local connection object, which changes that
                /// object in place.
                /// </summary>
                public OperationStatus UpdateConnectionData(IConnection connection)
                {
                        try
                        {
                                var info = _wcfClient.Proxy.GetConnectionInfo(connection.Company.SyncIdentifier);
                                _connectionMapper.MapInfoToConnection(connection, info);
                                return new OperationStatus { IsSuccess = true };
                        }
                        catch (Exception ex)
                        {
                                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                ReconnectOnFault();
                                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
                        }
                }

                /// <summary>
                /// Maps the local connection the same way SetCompanyInfo does, then asks the server
                /// whether that info is current. It has no catch, so errors reach the caller.
                /// </summary>
                public Boolean IsActualConnectionData(IConnection connection)
                {
                        var info = new ConnectionInfoDTO();
                        _connectionMapper.MapConnectionToInfo(connection, info);

                        return _wcfClient.Proxy.IsActualConnectionInfo(connection.Company.SyncIdentifier, info);
                }

                /// <summary>
                /// Builds the contractor DTO once and sends it for every connection that may sync.
                /// A party whose LegalInfo is null throws in CreateContractingPartyDTO, and that
                /// becomes a failed status.
                /// </summary>
                public OperationStatus AddNewContractingParty(IEnumerable<IConnection> connections, IContractingParty party)
                {
                        try
                        {
                                var dto = CreateContractingPartyDTO(party);
                                // Only companies with sync allowed and a non-empty sync identifier
                                // are sent. If none qualify, an empty array goes to the server.
                                // The other contractor methods below use the same filter.
                                _wcfClient.Proxy.AddContractingParty(connections.Where(c => (c.Company.IsAllowSync &&
                                                                                             !String.IsNullOrEmpty(c.Company.SyncIdentifier)))
                                                                                 .Select(c => c.Company.SyncIdentifier).ToArray(), dto);
                                return new OperationStatus { IsSuccess = true };
                        }
                        catch (Exception ex)
                        {
                                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                ReconnectOnFault();
                                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
                        }
                }

                /// <summary>
                /// Uses the same connection filter as AddNewContractingParty, then turns each
                /// server DTO into a new local contractor entity. The entities come from the
                /// repository builder and are returned without being saved here. No catch is
                /// present, so server and parse errors reach the caller.
                /// </summary>
                public IEnumerable<IContractingParty> GetContractingPartiesFor(IEnumerable<IConnection> connections)
                {
                        var parties = _wcfClient.Proxy.GetContractingParties(connections.Where(c => (c.Company.IsAllowSync &&
                                                                                                     !String.IsNullOrEmpty(c.Company.SyncIdentifier)))
                                                                                        .Select(c => c.Company.SyncIdentifier).ToArray());

                        var result = new List<IContractingParty>();
                        foreach (var party in parties)
                        {
                                var builder = _dalFacade.Repositories.ContractingPartyRepository.CreateNew();
                                if (party.LegalInfo.IsNotNull())
                                {
                                        var info = party.LegalInfo;
                                        if (party.LegalInfo.PartyLawType == LawType.Juridical)
                                                builder.SetAbonentIndividual(info.Inn, info.FirstName, info.LastName, info.MiddleName, info.Ogrn);
                                        else
                                                builder.SetAbonentLegal(info.Inn, info.OrganizationName, info.Kpp, info.Ogrn);
                                }

                                // Done builds the entity. The legal info above is set only if the
                                // DTO has it; otherwise the builder defaults apply.
                                var entity = builder.Done();

                                // The server identifier is a string parsed as a Guid. A value that
                                // is not in Guid form throws FormatException out of the method.
                                entity.Identifier = new Guid(party.Identifier);
                                entity.Email = party.Email;
                                entity.AbonentIdentifier = party.AbonentIdentifier;

                                // Without a server address, JuridicalAddress stays at whatever the
                                // builder set.
                                if (party.Address != null)
                                {
                                        entity.JuridicalAddress = _partBuilder.GetAddressEntity();
                                        entity.JuridicalAddress.AddressType = (party.Address.AddressType == AddressType.Foreigner) ?
                                                                              DAL.Enums.AddressType.Foreign : DAL.Enums.AddressType.Russian;
                                        // Apartment, Home and Housing are numbers in the DTO and
                                        // strings in the entity. A missing number becomes null,
                                        // and a value such as 12 becomes "12".
                                        // CreateContractingPartyDTO reverses this.
                                        entity.JuridicalAddress.Apartment = party.Address.Apartment.IsNull() ? null : party.Address.Apartment.ToString();
                                        entity.JuridicalAddress.Area = party.Address.Area;
                                        entity.JuridicalAddress.City = party.Address.City;
                                        entity.JuridicalAddress.Country = party.Address.Country;
                                        entity.JuridicalAddress.ForeignAddress = party.Address.ForeignAddress;
                                        entity.JuridicalAddress.Home = party.Address.Home.IsNull() ? null : party.Address.Home.ToString();
                                        entity.JuridicalAddress.Housing = party.Address.Housing.IsNull() ? null : party.Address.Housing.ToString();
                                        entity.JuridicalAddress.Index = party.Address.Index;
                                        entity.JuridicalAddress.InhabitedLocality = party.Address.InhabitedLocality;
                                        entity.JuridicalAddress.Region = party.Address.Region;
                                        entity.JuridicalAddress.Street = party.Address.Street;
                                }

                                result.Add(entity);

                        }
                        return result;
                }

                /// <summary>
                /// Removes the contractor by its abonent identifier from every company that passes
                /// the sync filter. Errors come back as a failed status.
                /// </summary>
                public OperationStatus RemoveContractingParty(IEnumerable<IConnection> connections, String contractingPartyAbonentIdentifier)
                {
                        try
                        {
                                _wcfClient.Proxy.RemoveContractingParty(connections.Where(c => (c.Company.IsAllowSync &&
                                                                                                !String.IsNullOrEmpty(c.Company.SyncIdentifier)))
                                                                                     .Select(c => c.Company.SyncIdentifier).ToArray(), contractingPartyAbonentIdentifier);

                                return new OperationStatus { IsSuccess = true };
                        }
                        catch (Exception ex)
                        {
                                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                ReconnectOnFault();
                                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
                        }
                }

                /// <summary>
                /// Sends the full rebuilt DTO, as AddNewContractingParty does, but as an update for
                /// the filtered companies.
                /// </summary>
                public OperationStatus UpdateContractingparty(IEnumerable<IConnection> connections, IContractingParty party)
                {
                        try
                        {
                                var dto = CreateContractingPartyDTO(party);
                                _wcfClient.Proxy.UpdateContractingParty(connections.Where(c => (c.Company.IsAllowSync &&
                                                                                                !String.IsNullOrEmpty(c.Company.SyncIdentifier)))
                                                                                     .Select(c => c.Company.SyncIdentifier).ToArray(), dto);
                                return new OperationStatus { IsSuccess = true };
                        }
                        catch (Exception ex)
                        {
                                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                ReconnectOnFault();
                                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
                        }
                }

                /// <summary>
                /// Sends only the filtered sync identifiers. The server does the syncing between
                /// those accounts.
                /// </summary>
                public OperationStatus SyncContractingPartiesBetweenAccounts(IEnumerable<IConnection> connections)
                {
                        try
                        {
                                _wcfClient.Proxy.SyncContractingPartiesBetweenAccounts(connections.Where(c => (c.Company.IsAllowSync &&
                                                                                                               !String.IsNullOrEmpty(c.Company.SyncIdentifier)))
                                                                                                    .Select(c => c.Company.SyncIdentifier).ToArray());
                                return new OperationStatus { IsSuccess = true };
                        }
                        catch (Exception ex)
                        {
                                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                ReconnectOnFault();
                                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
                        }
                }

                /// <summary>
                /// Builds an exchange on the server in two phases. The exchange header, its
                /// committed transactions and its history are registered between
                /// StartCreateExchange and EndCreateExchange. After that, each document of those
                /// transactions is uploaded. On any exception, including a user halt, the
                /// server-side exchange is removed and a failed status is returned.
                /// </summary>
                public OperationStatus SendExchange(IDocumentExchange exchange, Func<Boolean> isHalted)
                {
                        try
                        {
                                // The server returns a code that identifies the exchange being
                                // built. Every later Add call in this method and EndCreateExchange
                                // must pass that code.
                                var exchangeCode = _wcfClient.Proxy.StartCreateExchange(exchange.AssociatedConnection.Company.SyncIdentifier,
                                                                                        exchange.TargetContractingParty.AbonentIdentifier, _exchangeMapper.GetDTO(exchange));
                                // Only committed transactions are sent. ToList fixes the set, so
                                // the document loop below goes over the same transactions that
                                // were registered.
                                var transactions = exchange.RelatedTransactions.Where(t => t.Status == LANBEREL.Edo.DAL.Enums.TransactionStatus.Commited).ToList();
                                foreach (var transaction in transactions)
                                {
                                        _wcfClient.Proxy.AddTransactionToExchange(exchange.AssociatedConnection.Company.SyncIdentifier,
                                                                                  exchangeCode, _transactionMapper.GetDTO(transaction));
                                        // The local flag is set as soon as the server accepts the
                                        // transaction, before its documents are uploaded.
                                        transaction.IsSynchronized = true;
                                }
                                // Every local history record is sent, with no check against the
                                // server. UpdateExchange is the method that avoids duplicates.
                                foreach (var history in exchange.HistoryRecords)
                                {
                                        _wcfClient.Proxy.AddHistoryActionToExchange(exchange.AssociatedConnection.Company.SyncIdentifier,
                                                                                    exchangeCode, _historyMapper.GetDTO(history));
                                }

                                // Closes the exchange header before any document is sent.
                                // SendDocument's StartCreateDocument refers to the exchange by
                                // ExchangeGuid rather than by the code.
                                _wcfClient.Proxy.EndCreateExchange(exchangeCode);

                                foreach (var transaction in transactions)
                                {
                                        foreach (var document in transaction.RelatedDocuments)
                                        {
                                                SendDocument(document, exchange, transaction, isHalted);
                                                // SendDocument returns quietly when halted and
                                                // leaves the document unfinished. This check turns
                                                // the halt into an exception so the catch block
                                                // removes the exchange. The message says the user
                                                // interrupted the operation.
                                                if (isHalted())
                                                        throw new Exception("Прервано пользователем");
                                        }
                                }

                                exchange.IsSynchronized = true;
                                return new OperationStatus { IsSuccess = true };
                        }
                        catch (Exception ex)
                        {
                                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                ReconnectOnFault();
                                // Runs after ReconnectOnFault so the removal uses a rebuilt proxy
                                // if the channel had faulted. RemoveExchange catches its own
                                // errors, so a failed removal does not hide the original error
                                // message.
                                RemoveExchange(exchange);
                                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
                        }
                }

                /// <summary>
                /// Adds one transaction to an exchange already on the server, then uploads its
                /// documents. Unlike SendExchange, the transaction is marked synchronized only
                /// after all of its documents are sent. On failure or halt only this transaction is
                /// removed from the server.
                /// </summary>
                public OperationStatus SendTransaction(IDocExTransaction transaction, IDocumentExchange exchange, Func<Boolean> isHalted)
                {
                        try
                        {
                                // The existing exchange is identified by its mapped DTO, not by a
                                // creation code.
                                _wcfClient.Proxy.AddTransactionToExistingExchange(exchange.AssociatedConnection.Company.SyncIdentifier,
                                                                                  _exchangeMapper.GetDTO(exchange), _transactionMapper.GetDTO(transaction));
                                foreach (var document in transaction.RelatedDocuments)
                                {
                                        SendDocument(document, exchange, transaction, isHalted);
                                        // Turns a user halt into an exception so the catch block
                                        // rolls back this transaction on the server.
                                        if (isHalted())
                                                throw new Exception("Прервано пользователем");
                                }

                                transaction.IsSynchronized = true;
                                return new OperationStatus { IsSuccess = true };
                        }
                        catch (Exception ex)
                        {
                                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                ReconnectOnFault();
                                // Called after ReconnectOnFault, like the exchange removal in
                                // SendExchange, and it handles its own errors as well.
                                RemoveTransaction(exchange, transaction);
                                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
                        }
                }

                /// <summary>
                /// Sends the updated exchange header, then sends only those local history records
                /// the server does not have yet. The server's records are looked up by
                /// serialNumber, but new records are attached by the exchange DTO.
                /// </summary>
                public OperationStatus UpdateExchange(IDocumentExchange exchange, Int64 serialNumber)
                {
                        try
                        {
                                var dto = _exchangeMapper.GetDTO(exchange);
                                _wcfClient.Proxy.UpdateExchange(exchange.AssociatedConnection.Company.SyncIdentifier, dto);
                                // The caller supplies the server serial number of this exchange,
                                // which is needed for the history query.
                                var histories = _wcfClient.Proxy.GetHistoryRecordsForExchange(serialNumber);
                                foreach (var history in exchange.HistoryRecords)
                                {
                                        // Records are matched by creation date plus action code.
                                        // For example, a local record with the same date and
                                        // action as a server record is skipped, but the same date
                                        // with a different action is sent. Two local records that
                                        // are equal in both fields are both sent if the server has
                                        // neither.
                                        if (!histories.Any(h => (h.CreationDate == history.CreationDate && h.Action == (int)history.Action)))
                                        {
                                                _wcfClient.Proxy.AddHistoryActionToExistingExchange(exchange.AssociatedConnection.Company.SyncIdentifier,
                                                                                                    dto, _historyMapper.GetDTO(history));
                                        }
                                }
                                // Set only after every missing history record has been sent. Any
                                // failure before this leaves the flag unchanged.
                                exchange.IsSynchronized = true;
                                return new OperationStatus { IsSuccess = true };
                        }
                        catch (Exception ex)
                        {
                                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                ReconnectOnFault();
                                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
                        }
                }

                /// <summary>
                /// Removes the exchange identified by its mapped DTO. Besides direct calls, it is
                /// the rollback step in SendExchange, so it has to return a status and never throw.
                /// </summary>
                public OperationStatus RemoveExchange(IDocumentExchange exchange)
                {
                        try
                        {
                                _wcfClient.Proxy.RemoveExchange(_exchangeMapper.GetDTO(exchange));
                                return new OperationStatus { IsSuccess = true };
                        }
                        catch (Exception ex)
                        {
                                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                ReconnectOnFault();
                                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
                        }
                }

                /// <summary>
                /// Removes the transaction under the exchange's ExchangeGuid. It is used as the
                /// rollback in SendTransaction.
                /// </summary>
                public OperationStatus RemoveTransaction(IDocumentExchange exchange, IDocExTransaction transaction)
                {
                        try
                        {
                                // The exchange is identified here by its Guid alone, while most
                                // other calls send a full exchange DTO.
                                _wcfClient.Proxy.RemoveTransaction(exchange.ExchangeGuid, _transactionMapper.GetDTO(transaction));
                                return new OperationStatus { IsSuccess = true };
                        }
                        catch (Exception ex)
                        {
                                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                ReconnectOnFault();
                                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
                        }
                }

                /// <summary>
                /// Returns the server's map from identifier to serial number for the given
                /// identifiers. The identifiers are materialized into an array first. No catch is
                /// present.
                /// </summary>
                public IDictionary<String, Int64> GetExistingExchanges(IConnection connection, IEnumerable<String> identifiers)
                {
                        return _wcfClient.Proxy.GetExistingExchanges(connection.Company.SyncIdentifier, identifiers.ToArray());
                }

                /// <summary>
                /// Reads one page of exchanges for the company, starting at fromSerialNumber, with
                /// the page size set by count. The page boundaries are the server's. Errors reach
                /// the caller.
                /// </summary>
                public IEnumerable<DocumentExchangeDTO> GetExchanges(IConnection connection, Int64 fromSerialNumber, Int32 count)
                {
                        return _wcfClient.Proxy.GetExchangesPortionFor(connection.Company.SyncIdentifier, fromSerialNumber, count);
                }

                /// <summary>
                /// Pulls the server's history for the exchange and creates a local history record
                /// for each entry. It does not check for records that already exist locally, so
                /// every call adds one record per server entry.
                /// </summary>
                public OperationStatus GetExchange(IDocumentExchange exchange, Int64 serialNumber)
                {
                        try
                        {
                                var histories = _wcfClient.Proxy.GetHistoryRecordsForExchange(serialNumber);
                                foreach (var history in histories)
                                {
                                        // The server's integer action code is cast straight to the
                                        // local ActionType enum. The record is created first with
                                        // action and details, and the mapper then copies the
                                        // remaining DTO fields.
                                        var h = exchange.CreateHistoryRecord((global::LANBEREL.Edo.DAL.Enums.ActionType)history.Action, history.Details);
                                        _historyMapper.MapFromDTO(h, history);
                                }
                                exchange.IsSynchronized = true;
                                return new OperationStatus { IsSuccess = true };
                        }
                        catch (Exception ex)
                        {
                                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                ReconnectOnFault();
                                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
                        }
                }

                /// <summary>
                /// Reads one page of transactions with the same paging as GetExchanges. The string
                /// value of each entry comes from the server and is not interpreted here.
                /// </summary>
                public IDictionary<TransactionDTO, String> GetTransactions(IConnection connection, Int64 fromSerialNumber, Int32 count)
                {
                        return _wcfClient.Proxy.GetTransactionsPortionFor(connection.Company.SyncIdentifier, fromSerialNumber, count);
                }

                /// <summary>
                /// Downloads every document of one server transaction into new local entities and
                /// adds each one to the given transaction. For each document it loads its content,
                /// its attachments with their content and signatures, its own signatures and an
                /// optional message. It then adds the document with transaction.AddDocument.
                /// isHalted is not checked here.
                /// </summary>
                public OperationStatus GetTransaction(IDocExTransaction transaction, Int64 serialNimber, Func<Boolean> isHalted,
                                                      IConnection connection, IContractingParty contractor)
                {
                        try
                        {
                                var docs = _wcfClient.Proxy.GetDocumentsForTransaction(serialNimber);
                                // Documents are handled one at a time in server order. An
                                // exception partway through leaves the documents already added in
                                // the transaction.
                                for (int i = 0; i < docs.Length; ++i)
                                {
                                        var docdto = docs[i];
                                        // A bare document built through the repository. Its fields
                                        // then come from the DTO, and the contractor and
                                        // connection passed in are attached.
                                        var doc = _dalFacade.Repositories.DocumentRepository.CreateNew().Done();
                                        _documentMapper.MapFromDTO(doc, docdto);
                                        doc.AssociateContractingParty = contractor;
                                        doc.Connection = connection;
                                        // Every SerialNumber.Value here assumes the server filled
                                        // the serial number. A null value throws
                                        // InvalidOperationException, which becomes a failed
                                        // status.
                                        GetContent(doc.Content, j => _wcfClient.Proxy.GetDocumentContent(docdto.SerialNumber.Value, j));

                                        var attachments = _wcfClient.Proxy.GetAttachmentsForDocument(docdto.SerialNumber.Value);
                                        foreach (var atchdto in attachments)
                                        {
                                                var atch = doc.AddAttachment(atchdto.Name, atchdto.OriginalName, atchdto.Description, atchdto.CreationDate,
                                                                             atchdto.IsViewed);
                                                _attachmentMapper.MapFromDTO(atch, atchdto);
                                                atch.ConnectionIdentifier = connection.Identifier;
                                                // The attachment content is downloaded after
                                                // AddAttachment, into the content stream that the
                                                // new attachment entity exposes.
                                                GetContent(atch.Content, j => _wcfClient.Proxy.GetAttachmentContent(atchdto.SerialNumber.Value, j));

                                                var atchSigns = _wcfClient.Proxy.GetSignaturesForAttachment(atchdto.SerialNumber.Value);
                                                foreach (var atchsdto in atchSigns)
                                                {
                                                        // Each signature body is downloaded into its own
                                                        // temporary stream. GetContent rewinds the stream to
                                                        // 0, so AddSignature reads it from the start. The
                                                        // stream is disposed as soon as that signature is
                                                        // added and mapped.
                                                        using (var tempSignStream = StreamLocator.GetTempStream())
                                                        {
                                                                GetContent(tempSignStream, j => _wcfClient.Proxy.GetSignatureContent(atchsdto.SerialNumber.Value, j));
                                                                var sign = atch.AddSignature(tempSignStream, atchsdto.CertificateThumbprint);
                                                                _signMapper.MapFromDTO(sign, atchsdto);
                                                        }
                                                }
                                        }

                                        var docSigns = _wcfClient.Proxy.GetSignaturesForDocument(docdto.SerialNumber.Value);
                                        foreach (var sdto in docSigns)
                                        {
                                                using (var tempSignStream = StreamLocator.GetTempStream())
                                                {
                                                        GetContent(tempSignStream, j => _wcfClient.Proxy.GetSignatureContent(sdto.SerialNumber.Value, j));
                                                        var sign = doc.AddSignature(tempSignStream, sdto.CertificateThumbprint);
                                                        _signMapper.MapFromDTO(sign, sdto);
                                                }
                                        }

                                        // A document may have no message. Null means there is
                                        // none, and nothing is created.
                                        var messageDTO = _wcfClient.Proxy.GetMessageForDocument(docdto.SerialNumber.Value);
                                        if (messageDTO != null)
                                        {
                                                var msg = _dalFacade.Repositories.MessageRepository.CreateNew().Done();
                                                _messageMapper.MapFromDTO(msg, messageDTO);
                                                msg.Connection = connection;
                                                GetContent(msg.MimeContent,
                                                           j => _wcfClient.Proxy.GetMessageMimeContent(messageDTO.SerialNumber.Value, j));
                                                GetContent(msg.ZipContent,
                                                           j => _wcfClient.Proxy.GetMessageZipContent(messageDTO.SerialNumber.Value, j));

                                                // The message is saved on its own, before the
                                                // document, and the document keeps only its
                                                // identifier. SendDocument later finds it again
                                                // through that identifier.
                                                _dalFacade.Repositories.MessageRepository.Save(msg);
                                                doc.RelatedMessageIdentifier = msg.Identifier;
                                        }

                                        // The document is added only after all its parts are
                                        // loaded. A failure while loading leaves it out of the
                                        // transaction.
                                        transaction.AddDocument(doc);
                                }
                                


                                // Set only after every document has been added.
                                transaction.IsSynchronized = true;
                                return new OperationStatus { IsSuccess = true };
                        }
                        catch (Exception ex)
                        {
                                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                ReconnectOnFault();
                                return new OperationStatus { IsSuccess = false, ErrorDescription = ex.Message };
                        }
                }

                #endregion //ISynchronizationClient members

                #region utils

                /// <summary>
                /// Downloads a content in chunks. It asks for the bytes starting at an offset,
                /// appends them, and uses the stream's new length as the next offset until the
                /// server reports no bytes left. For example, 2500 bytes sent 1000 at a time take
                /// calls at offsets 0, 1000 and 2000, with 1500, 500 and 0 bytes left after each.
                /// The stream must start empty, or the offsets will not match the server's. At
                /// least one call is always made, even for empty content.
                /// </summary>
                private void GetContent(Stream content, Func<Int64, ContentDTO> getContent)
                {
                        Int64 offset = 0; Boolean stop = false;
                        do
                        {
                                var dto = getContent(offset);
                                content.WriteData(dto.Content);
                                // Using the stream length rather than adding up the chunk sizes
                                // keeps the offset equal to the bytes actually written.
                                offset = content.Length;
                                stop = dto.RemainingBytesCount == 0;
                        } while (!stop);
                        // Rewinds so the caller can read the downloaded content from the start.
                        content.Position = 0;

                }

                /// <summary>
                /// Uploads one document under an exchange and transaction. The document is opened
                /// on the server, then its content, attachments, signatures and message are
                /// appended, and the document is closed. The halt checks return early without
                /// closing it, and callers then throw so the whole exchange or transaction is
                /// removed.
                /// </summary>
                private void SendDocument(IDocument document, IDocumentExchange exchange, IDocExTransaction transaction, Func<Boolean> isHalted)
                {
                        var docCode = _wcfClient.Proxy.StartCreateDocument(exchange.AssociatedConnection.Company.SyncIdentifier,
                                                                           exchange.TargetContractingParty.AbonentIdentifier,
                                                                           exchange.ExchangeGuid, _transactionMapper.GetDTO(transaction),
                                                                           _documentMapper.GetDTO(document));
                        // The server returns a document code. Every later append and
                        // EndCreateDocument for this document uses it.
                        SendContent(document.Content, bytes => _wcfClient.Proxy.AppendDocumentContent(docCode, bytes), isHalted);

                        foreach (var attachment in document.Attachments)
                        {
                                // Checked before each attachment. A halt can also happen inside
                                // SendContent, which gets the same isHalted.
                                if (isHalted()) return;

                                int attachmentCode = _wcfClient.Proxy.CreateAttachment(docCode, _attachmentMapper.GetDTO(attachment));
                                SendContent(attachment.Content, bytes => _wcfClient.Proxy.AppendAttachmentContent(attachmentCode, bytes), isHalted);
                                foreach (var sign in attachment.DocumentSignatures)
                                {
                                        int signCode = _wcfClient.Proxy.AddAttachmentSignature(docCode, _signMapper.GetDTO(sign));
                                        SendContent(sign.Content, bytes => _wcfClient.Proxy.AppendSignatureContent(signCode, bytes), isHalted);
                                }
                        }

                        foreach (var sign in document.DocumentSignatures)
                        {
                                if (isHalted()) return;
                                int signCode = _wcfClient.Proxy.AddDocumentSignature(docCode, _signMapper.GetDTO(sign));
                                SendContent(sign.Content, bytes => _wcfClient.Proxy.AppendSignatureContent(signCode, bytes), isHalted);
                        }

                        if (document.RelatedMessageIdentifier.HasValue)
                        {
                                // The message is read back by the identifier that GetTransaction
                                // stored. First throws if no message matches.
                                var msg = _dalFacade.Repositories.MessageRepository
                                                            .Query(new EdoMessageQueryParam { Identifier = document.RelatedMessageIdentifier.ToString() })
                                                            .First();
                                // The top message is optional. Null is sent when there is none.
                                var topdto = (msg.TopMessage != null) ? _messageMapper.GetDTO(msg.TopMessage) : null;
                                var messageCode = _wcfClient.Proxy.AddDocumentMessage(docCode, _messageMapper.GetDTO(msg), topdto);
                                SendContent(msg.MimeContent, bytes => _wcfClient.Proxy.AppendMessageMimeContent(messageCode, bytes), isHalted);
                                SendContent(msg.ZipContent, bytes => _wcfClient.Proxy.AppendMessageZipContent(messageCode, bytes), isHalted);
                        }

                        // A halt during the message or signature uploads stops here, before the
                        // document is closed.
                        if (isHalted()) return;

                        // Closes the document on the server. The caller checks isHalted right
                        // after SendDocument returns.
                        _wcfClient.Proxy.EndCreateDocument(docCode);
                }

                /// <summary>
                /// Builds the contractor DTO sent by AddNewContractingParty and
                /// UpdateContractingparty. Apartment, home and housing numbers are set only when
                /// the local string parses to a positive integer. For example, "12" becomes 12,
                /// while "12a", "0" or "-3" leave the field unset. Without a local address, a
                /// Russian-type address with no other fields is sent. LegalInfo is read with no
                /// null check, so it must be present.
                /// </summary>
                private ContractingPartyDTO CreateContractingPartyDTO(IContractingParty party)
                {
                        var result = new ContractingPartyDTO();
                        result.AbonentIdentifier = party.AbonentIdentifier;
                        result.Email = party.Email;
                        result.Identifier = party.Identifier.ToString();
                        if (party.JuridicalAddress != null)
                        {
                                result.Address = new AddressDTO
                                {
                                        AddressType = AddressTypeConvert(party.JuridicalAddress.AddressType),
                                        Area = party.JuridicalAddress.Area,
                                        City = party.JuridicalAddress.City,
                                        Country = party.JuridicalAddress.Country,
                                        ForeignAddress = party.JuridicalAddress.ForeignAddress,
                                        Index = party.JuridicalAddress.Index,
                                        InhabitedLocality = party.JuridicalAddress.InhabitedLocality,
                                        Region = party.JuridicalAddress.Region,
                                        Street = party.JuridicalAddress.Street
                                };
                                // TryParse sets tmp to 0 when it fails, so the single test tmp > 0
                                // rejects both unparsable and non-positive values.
                                if (!String.IsNullOrEmpty(party.JuridicalAddress.Apartment))
                                {
                                        Int32 tmp;
                                        Int32.TryParse(party.JuridicalAddress.Apartment, out tmp);
                                        if (tmp > 0)
                                                result.Address.Apartment = tmp;
                                }
                                if (!String.IsNullOrEmpty(party.JuridicalAddress.Home))
                                {
                                        Int32 tmp;
                                        Int32.TryParse(party.JuridicalAddress.Home, out tmp);
                                        if (tmp > 0)
                                                result.Address.Home = tmp;
                                }
                                if (!String.IsNullOrEmpty(party.JuridicalAddress.Housing))
                                {
                                        Int32 tmp;
                                        Int32.TryParse(party.JuridicalAddress.Housing, out tmp);
                                        if (tmp > 0)
                                                result.Address.Housing = tmp;
                                }
                        }
                        else
                                result.Address = new AddressDTO { AddressType = AddressType.Russian };

                        // The party type goes through PartyTypeConvert, which throws for values
                        // other than Legal and Individual.
                        result.LegalInfo = new LegalInfoDTO
                        {
                                FirstName = party.LegalInfo.FirstName,
                                Inn = party.LegalInfo.Inn,
                                Kpp = party.LegalInfo.Kpp,
                                LastName = party.LegalInfo.LastName,
                                MiddleName = party.LegalInfo.MiddleName,
                                Ogrn = party.LegalInfo.Ogrn,
                                OrganizationName = party.LegalInfo.OrganizationName,
                                PartyLawType = PartyTypeConvert(party.LegalInfo.PartyLawType)
                        };

                        return result;
                }

                /// <summary>
                /// Maps the local address type to the service's type: Russian to Russian, Foreign
                /// to Foreigner. Any other value throws, with a message saying the address type is
                /// unknown.
                /// </summary>
                private AddressType AddressTypeConvert(DAL.Enums.AddressType localType)
                {
                        switch (localType)
                        {
                                case DAL.Enums.AddressType.Russian: return AddressType.Russian;
                                case DAL.Enums.AddressType.Foreign: return AddressType.Foreigner;
                                default: throw new Exception("Неизвестный тип адреса");
                        }
                }

                /// <summary>
                /// Maps the local law type to the service's type: Legal to Juridical, Individual to
                /// Individual. Any other value throws, with a message saying the contractor type is
                /// unknown.
                /// </summary>
                private LawType PartyTypeConvert(DAL.Enums.LawType partyLawType)
                {
                        switch (partyLawType)
                        {
                                case DAL.Enums.LawType.Legal: return LawType.Juridical;
                                case DAL.Enums.LawType.Individual: return LawType.Individual;
                                default: throw new Exception("Неизвестный тип контрагента");
                        }
                }

                /// <summary>
                /// Replaces the proxy only when WCF has put it in the Faulted state, because a
                /// faulted channel rejects every later call. After the swap it signs in again with
                /// the client's own certificate. This runs inside catch blocks, so an exception
                /// from the new proxy or from Authenticate (including the version exception) is
                /// logged, and the surrounding method still returns an OperationStatus.
                /// </summary>
                private void ReconnectOnFault()
                {
                        if (_wcfClient.Proxy.State == System.ServiceModel.CommunicationState.Faulted)
                        {
                                try
                                {
                                        // The new helper has to be assigned before Authenticate,
                                        // because Authenticate reads _wcfClient.Proxy. The old
                                        // helper is just replaced.
                                        _wcfClient = _wcfProxyAccessor();
                                        Authenticate(_selfCert);
                                }
                                catch (Exception authEx)
                                {
                                        _logger.Log(authEx.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                                }
                        }
                }

                #endregion //utils
        }
}
