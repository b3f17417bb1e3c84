/*
 * Module-level FSGS synchronization: receiving, sending, or both, for one connection's reporting,
 * sending a single exchange, pulling a connection from the server and registering a new one for a
 * company. Every transfer method takes an IProgressReport and an isHalted callback.
 */
using System;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    public interface IFsgsSyncService : IModuleSyncService
    {
        void ReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted );

        void SendAndReceiveReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted);

        void SendReporting(IConnection connection, IProgressReport progress, Func<bool> isHalted);

        void SendExchange(IDocumentExchange exchange, IProgressReport progress, Func<bool> isHalted );

        void GetConnectionFromServer( IConnection connection, IProgressReport progress, Action<object> showView );

        void SetNewConnectionToServer( ICompany company, IConnection connection );

        /// <summary>
        /// Connection-level check; IAuthenticatedSyncClient has the lower-level form, which takes
        /// account and sync identifiers plus an email.
        /// </summary>
        bool IsSaveConnectionAllow(IConnection connection);
    }
}
