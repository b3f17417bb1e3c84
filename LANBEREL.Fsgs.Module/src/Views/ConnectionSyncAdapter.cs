/*
 * Wraps one IConnection for display in a route sync list. It exposes the route's OKPO, its
 * department registration number, and the parameter and exchange sync states with their last sync
 * dates. Every getter reads the connection again, so each value is current when it is read.
 * Nothing here raises change notifications when the connection changes.
 */
using System;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Read-only view of a route's sync state for display; values are read live from the connection.
    /// </summary>
    public class ConnectionSyncAdapter : PropertyChangedObject
    {
        private readonly IConnection _connection;

        public ConnectionSyncAdapter(IConnection connection)
        {
            _connection = connection;
        }

        public IConnection AdaptedItem
        {
            get { return _connection; }
        }

        public string Okpo
        {
            get { return _connection.Okpo; }
        }

        public string DepartmentCode
        {
            // Null when the connection has no department, so a row without one shows an empty code
            // instead of failing.
            get { return _connection.Department == null ? null : _connection.Department.RegNumber; }
        }

        public SyncStates ConnectionSyncState
        {
            get { return _connection.SyncInfo.ParametersSyncState; }
        }

        public DateTime? LastSyncDate
        {
            get { return _connection.SyncInfo.LastParametersSyncDate; }
        }

        public SyncStates ExchangesSyncState
        {
            get { return _connection.SyncInfo.ExchangesSyncState; }
        }

        public DateTime? LastExchangesSyncDate
        {
            get { return _connection.SyncInfo.LastExchangesSyncDate; }
        }
    }
}
