/*
 * Declares the contracts for exchanging documents and contracting parties with a remote sync
 * service. A factory builds an ISynchronizationClient from a logger, the caller's own certificate
 * and a progress report. Calling Authenticate on that client yields an IAuthenticatedSyncClient,
 * the only type here that carries the data operations, so authentication comes first. Both client
 * types are IDisposable. IEdoSyncService works per connection, sending, receiving and syncing
 * contractors with progress reporting and a halt callback.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.EdoSyncServiceProxy.EdoSyncService;
using LANBEREL.Infrastructure.Interface.Services;

#endregion

namespace LANBEREL.Edo.LogicLayer.Synchronization
{
    /// <summary>
    /// Signing callback shape: takes a certificate thumbprint and a data stream, returns a byte
    /// array, and hands back a second byte array through the out parameter pPublicKey.
    /// </summary>
    public delegate byte[] SignDelegate(string thumbprint, Stream data, out byte[] pPublicKey);

    public interface ISynchronizationClientFactory
    {
        #region Methods

        /// <summary>
        /// The client returned here is not yet authenticated; Authenticate later takes its own
        /// certificate argument, separate from selfCertificate.
        /// </summary>
        ISynchronizationClient GetSyncClient(ILoggerFacade logger, X509Certificate2 selfCertificate,
            IProgressReport progressReport);

        #endregion Methods
    }

    public interface ISynchronizationClient : IDisposable
    {
        #region Methods

        /// <summary>
        /// Every exchange and contracting-party operation is reachable only through the returned
        /// object, so callers must authenticate first.
        /// </summary>
        IAuthenticatedSyncClient Authenticate(X509Certificate2 certificate);

        #endregion Methods
    }

    public interface IAuthenticatedSyncClient : IDisposable
    {
        #region Methods

        OperationStatus SetCompanyInfo(IConnection connection);

        OperationStatus UpdateConnectionData(IConnection connection);

        bool IsSyncAccountConnectionExist(string syncAccountIdentifier);

        bool IsActualConnectionData(IConnection connection);

        /// <summary>
        /// The contracting-party methods take a set of connections rather than a single one.
        /// </summary>
        OperationStatus AddNewContractingParty(IEnumerable<IConnection> connections, IContractingParty party);

        IEnumerable<IContractingParty> GetContractingPartiesFor(IEnumerable<IConnection> connections);

        OperationStatus RemoveContractingParty(IEnumerable<IConnection> connections, string contractingPartyAbonentIdentifier);

        OperationStatus UpdateContractingparty(IEnumerable<IConnection> connections, IContractingParty party);

        OperationStatus SyncContractingPartiesBetweenAccounts(IEnumerable<IConnection> connections);

        /// <summary>
        /// isHalted is a Func&lt;bool&gt; rather than a bool, so it can be evaluated while the call
        /// is running and lets the caller request a stop during sending.
        /// </summary>
        OperationStatus SendExchange(IDocumentExchange exchange, Func<bool> isHalted);

        OperationStatus SendTransaction(IDocExTransaction transaction, IDocumentExchange exchange, Func<bool> isHalted);

        OperationStatus UpdateExchange(IDocumentExchange exchange, long serialNumber);

        OperationStatus RemoveExchange(IDocumentExchange exchange);

        OperationStatus RemoveTransaction(IDocumentExchange exchange, IDocExTransaction transaction);

        /// <summary>
        /// Paged read: fromSerialNumber gives the starting serial number and count gives how many
        /// are requested.
        /// </summary>
        IEnumerable<DocumentExchangeDTO> GetExchanges(IConnection connection, long fromSerialNumber, int count);

        OperationStatus GetExchange(IDocumentExchange exchange, long serialNumber);

        /// <summary>
        /// Uses the same paging as GetExchanges, but pairs each TransactionDTO with a string value.
        /// </summary>
        IDictionary<TransactionDTO, string> GetTransactions(IConnection connection, long fromSerialNumber, int count);

        OperationStatus GetTransaction(IDocExTransaction transaction, long serialNimber, Func<bool> isHalted,
            IConnection connection, IContractingParty contractor);

        IDictionary<string, long> GetExistingExchanges(IConnection connection, IEnumerable<string> identifiers);

        #endregion Methods
    }

    public interface IEdoSyncService : IModuleSyncService
    {
        #region Methods

        /// <summary>
        /// посылка и получения обменов для конкретной пары локальный ящик - контрагент
        /// </summary>
        void SendAndReceiveReporting(IConnection connection, IProgressReport progress, Action<object> showView, Func<bool> isHalted);

        /// <summary>
        /// получения обменов для конкретной пары локальный ящик - контрагент
        /// </summary>
        void ReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted);

        /// <summary>
        /// посылка обменов для конкретной пары локальный ящик - контрагент
        /// </summary>
        void SendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted);

        void SyncContractingPartiesBetweenAccounts(IConnection connection);

        void SyncContractors(IConnection connection, IProgressReport progress, Action<object> showView, Func<bool> isHalted);

        #endregion Methods
    }
}
