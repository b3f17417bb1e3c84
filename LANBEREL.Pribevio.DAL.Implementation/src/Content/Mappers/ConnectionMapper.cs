/*
 * Maps connection records between the business and storage forms. Writing resolves the company row
 * by its GUID text from the data context, copies the flags, and writes the sync data, creating the
 * SyncInfo row when it is missing. Reading takes the company from the companies the injected
 * application state reports as available to the current user. It always attaches a fresh
 * ConnectionSyncInfo. The one-argument read overload wraps this in a new ConnectionEntity.
 */
namespace LANBEREL.Pribevio.DAL.Implementation.Content.Mappers
{
    using System.Linq;

    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Pribevio.DAL.Implementation.Content.DataContext;
    using LANBEREL.Infrastructure.DAL;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.UnitOfWork.Linq2Sql;

    internal class ConnectionMapper : LinqToSqlMapper<IConnection, DataContext.Connection, PribevioDataContext>
    {
        /// <summary>
        /// Supplies the company list for reading; a connection whose company is not in it cannot be
        /// read.
        /// </summary>
        private readonly IApplicationDataState _appState;

        public ConnectionMapper(IApplicationDataState appState, PribevioDataContext context)
            : base(context)
            {
            _appState = appState;
            }

        /// <summary>
        /// Замапить бизнесс контактной в сущность хранения
        /// </summary>
        public override void MapBusinesToStorage(IConnection bEntity, DataContext.Connection sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();
            // The match is on text, so it succeeds only for rows whose Identifier has the same
            // format Guid.ToString produces. When nothing matches, Company is set to null.
            var trackerOrg = this.DataContext.Companies.FirstOrDefault(c => c.Identifier == bEntity.Company.Identifier.ToString());
            sEntity.Company = trackerOrg;
            sEntity.RegNumber = bEntity.RegNumber;
            sEntity.Email = bEntity.Email;
            sEntity.CanExchangeMail = bEntity.CanExchangeMail;
            sEntity.IsDisabled = bEntity.IsDisabled;
            sEntity.ConnectionRegistered = bEntity.ConnectionRegistered;
            sEntity.AdditionalRegistrationMessage = bEntity.AdditionalRegistrationMessage;
            sEntity.CanSedoRequest = bEntity.CanSedoRequest;

            // bEntity.SyncInfo must not be null here, or the sync copy throws.
            this.MapSyncInfoBusinessToStorage(sEntity, bEntity);
        }

        /// <summary>
        /// Замапить сущность хранения в бизнесс сущность контактной
        /// </summary>
        public override void MapStorageToBusines(DataContext.Connection sEntity, IConnection bEntity)
        {
            bEntity.Identifier = new System.Guid(sEntity.Identifier);
            // First throws InvalidOperationException when the company is not among those available
            // to the current user.
            bEntity.Company = _appState.CompaniesAvailableForCurrentUser.First(c => c.Identifier == new System.Guid(sEntity.Company.Identifier));
            bEntity.RegNumber = sEntity.RegNumber;
            bEntity.Email = sEntity.Email;
            bEntity.CanExchangeMail = sEntity.CanExchangeMail;
            bEntity.IsDisabled = sEntity.IsDisabled;
            bEntity.ConnectionRegistered = sEntity.ConnectionRegistered;
            bEntity.AdditionalRegistrationMessage = sEntity.AdditionalRegistrationMessage;
            bEntity.CanSedoRequest = sEntity.CanSedoRequest;
             this.MapSyncInfoStorageToBusiness(sEntity, bEntity);
        }

        public override IConnection MapStorageToBusines(DataContext.Connection sEntity)
        {
            var connection = new ConnectionEntity();
            this.MapStorageToBusines(sEntity, connection);
            return connection;
        }

        private void MapSyncInfoStorageToBusiness(DataContext.Connection sEntity, IConnection bEntity)
        {
            // A new object is created even when storage has no SyncInfo, so an entity read here
            // always has a non-null SyncInfo for the write path to dereference.
            bEntity.SyncInfo = new Infrastructure.DAL.Entities.ConnectionSyncInfo();

            if (sEntity.SyncInfo != null)
            {
                bEntity.SyncInfo.ExchangesSyncState = (Infrastructure.DAL.Enums.SyncStates)sEntity.SyncInfo.ExchangesSyncState;
                bEntity.SyncInfo.LastExchangesSyncDate = sEntity.SyncInfo.LastExchangesSyncDate;
                bEntity.SyncInfo.LastParametersSyncDate = sEntity.SyncInfo.LastParametersSyncDate;
                bEntity.SyncInfo.ParametersSyncState = (Infrastructure.DAL.Enums.SyncStates)sEntity.SyncInfo.ParametersSyncState;
            }

            // These counters live on the connection row itself, so they are copied even when
            // SyncInfo is null.
            bEntity.LastSyncTransactionNumber = sEntity.LastSyncTransactionNumber;
            bEntity.LastSyncExchangeNumber = sEntity.LastSyncExchangeNumber;
        }

        private void MapSyncInfoBusinessToStorage(DataContext.Connection sEntity, IConnection bEntity)
        {
            // The SyncInfo row is created on the first save of a connection that lacks one.
            if (sEntity.SyncInfo == null)
            {
                sEntity.SyncInfo = new DataContext.SyncInfo();
            }

            // Sync states are stored as ints and cast back to SyncStates on read.
            sEntity.SyncInfo.ExchangesSyncState = (int)bEntity.SyncInfo.ExchangesSyncState;
            sEntity.SyncInfo.LastExchangesSyncDate = bEntity.SyncInfo.LastExchangesSyncDate;
            sEntity.SyncInfo.LastParametersSyncDate = bEntity.SyncInfo.LastParametersSyncDate;
            sEntity.SyncInfo.ParametersSyncState = (int)bEntity.SyncInfo.ParametersSyncState;
            sEntity.LastSyncExchangeNumber = bEntity.LastSyncExchangeNumber;
            sEntity.LastSyncTransactionNumber = bEntity.LastSyncTransactionNumber;
        }
    }
}
