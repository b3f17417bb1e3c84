/*
 * Gives entities a slot for connection sync state and provides a mutable holder for that state.
 * ConnectionSyncInfo keeps a sync state and an optional last-sync date, separately for parameters
 * and for exchanges.
 */
using System;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public abstract class ConnectionWithSync : BaseEntity, IConnectionWithSync
    {
        #region IConnectionWithSync Members
        public IConnectionSyncInfo SyncInfo
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Protected, so only derived types construct it; SyncInfo stays null until assigned.
        /// </summary>
        protected ConnectionWithSync()
        {
        }
    }

    public class ConnectionSyncInfo : IConnectionSyncInfo
    {
        public LANBEREL.Infrastructure.DAL.Enums.SyncStates ParametersSyncState
        {
            get;
            set;
        }

        public DateTime? LastParametersSyncDate
        {
            get;
            set;
        }

        public LANBEREL.Infrastructure.DAL.Enums.SyncStates ExchangesSyncState
        {
            get;
            set;
        }

        public DateTime? LastExchangesSyncDate
        {
            get;
            set;
        }
    }
}
