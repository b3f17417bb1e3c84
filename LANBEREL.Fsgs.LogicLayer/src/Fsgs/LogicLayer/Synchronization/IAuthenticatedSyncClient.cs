/*
 * Contracts for server calls made after authentication. SignDelegate signs stream data with a
 * certificate chosen by thumbprint. IAuthenticatedSyncClient groups connection registration and
 * data retrieval, actuality checks, and exchange and transaction transfer, with several calls
 * reporting an OperationStatus.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.FsgsSyncServiceProxy.FsgsSyncService;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Returns the signature bytes and passes the public key back through the out parameter.
    /// </summary>
    public delegate byte[] SignDelegate(string thumbprint, System.IO.Stream data, out byte[] pPublicKey);

    /// <summary>
    /// IDisposable, so callers dispose the session when they are done with it.
    /// </summary>
    public interface IAuthenticatedSyncClient : IDisposable
    {
        /// <summary>
        /// Also takes identifiers of connections sharing the department and an askAction callback
        /// returning bool.
        /// </summary>
        OperationStatus SetConnectionInfo(IConnection connection, IEnumerable<string> connectionsWithSameDepartmentIds, Func<bool> askAction);

        OperationStatus UpdateCompanyInfo(IConnection connection, IEnumerable<string> connectionsWithSameDepartmentIds);

        OperationStatus GetConnectionsData(ICompany company, ICollection<IConnection> connections);

        OperationStatus GetConnectionData(IConnection connection);

        bool IsSyncAccountConnectionExist(string syncAccountIdentifier, string syncIdentifier);

        bool IsActualConnection(IConnection connection);

        bool IsActualConnections(string syncAccountIdentifier, IEnumerable<IConnection> connections);

        bool IsSaveConnectionAllow(string syncAccountIdentifier, string syncIdentifier, string email);

        /// <summary>
        /// Fetches a portion sized by portionCount; each exchange maps to a nullable long.
        /// </summary>
        IDictionary<IDocumentExchange, long?> GetExchanges(IConnection connection, int portionCount);

        /// <summary>
        /// Same portion fetch for transactions, with each TransactionDTO mapped to a string.
        /// </summary>
        IDictionary<TransactionDTO, string> GetTransactions(IConnection connection, int portionCount);

        OperationStatus GetExchange(IDocumentExchange exchange, long serialNumber);

        /// <summary>
        /// Identifier lookups: this one returns full ExchangeDTOs, while the next returns only the
        /// identifiers that already exist.
        /// </summary>
        IEnumerable<ExchangeDTO> GetExchangesByIdentifiers(IEnumerable<string> identifiers);

        IEnumerable<string> GetExistingExchanges(IEnumerable<string> identifiers);

        /// <summary>
        /// isHalted is a Func&lt;bool&gt; that long transfer calls take so they can check for a
        /// stop request.
        /// </summary>
        OperationStatus GetTransaction(ITransaction transaction, long serialNimber, Func<bool> isHalted, IConnection connection);

        OperationStatus SendExchange(IDocumentExchange exchange, Func<bool> isHalted);

        OperationStatus UpdateExchange(IDocumentExchange exchange, Func<bool> isHalted);
    }
}
