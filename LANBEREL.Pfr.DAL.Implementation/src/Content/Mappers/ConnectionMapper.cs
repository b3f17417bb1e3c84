/*
 * Converts between the business IConnection and the LINQ to SQL Connection row in both directions,
 * storing Guid identifiers as strings. Writing to storage finds the company and the main and
 * additional departments by looking up their string identifiers in the data context. Reading back
 * takes the company from the current user's available companies and rebuilds departments through
 * the injected department mapper. Synchronisation state lives in a separate SyncInfo row, which
 * both directions handle through private helpers.
 */
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Implementation.Content.DataContext;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Infrastructure.DAL;

namespace LANBEREL.Pfr.DAL.Implementation.Content.Mappers
{
    internal sealed class ConnectionMapper : LinqToSqlMapper<IConnection, Implementation.Content.DataContext.Connection, PfrDataContext>
    {
        /// <summary>
        /// Used only when reading rows back, to turn each linked department row into a business
        /// department.
        /// </summary>
        private IRepositoryMapper<IPFRDepartment, Implementation.Content.DataContext.PFRDepartment> _pfrDepartmentMapper;
        /// <summary>
        /// Supplies the company objects returned on read, so a connection refers to an element of
        /// the current user's company list.
        /// </summary>
        private readonly IApplicationDataState _appState;

        public ConnectionMapper(IRepositoryMapper<IPFRDepartment, Implementation.Content.DataContext.PFRDepartment> pfrDepartmentMapper, IApplicationDataState appState, PfrDataContext context)
            : base(context)
        {
            _pfrDepartmentMapper = pfrDepartmentMapper;
            _appState = appState;
        }

        public override void MapBusinesToStorage(IConnection bEntity, Implementation.Content.DataContext.Connection sEntity)
        {
            sEntity.Identifier = bEntity.Identifier.ToString();

            // Lookups compare stored string identifiers with Guid.ToString(). A missing company or
            // department yields null, so the link is cleared instead of an exception being thrown.
            var com = DataContext.Companies.FirstOrDefault(c => c.Identifier == bEntity.Company.Identifier.ToString());
            sEntity.Company = com;
            var mainDepartment = DataContext.PFRDepartments.FirstOrDefault(c => c.Identifier == bEntity.MainPfrDepartment.Identifier.ToString());
            sEntity.PFRDepartment = mainDepartment;

            sEntity.RegNumber = bEntity.RegistrationNumber;
            sEntity.Email = bEntity.Email;
            sEntity.PackNumber = bEntity.PackNumber;
            sEntity.CanExchangeMail = bEntity.CanExchangeMail;
            sEntity.SyncIdentifier = bEntity.SyncIdentifier;
            sEntity.ConnectionRegistered = bEntity.ConnectionRegistered;
            sEntity.AdditionalRegistrationMessage = bEntity.AdditionalRegistrationMessage;

            // The additional department is optional, so a null business value explicitly clears
            // the stored link.
            if (bEntity.AdditionalPfrDepartment != null)
            {
                sEntity.PFRDepartment1 = DataContext.PFRDepartments.FirstOrDefault(c => c.Identifier == bEntity.AdditionalPfrDepartment.Identifier.ToString());
            }
            else
            {
                sEntity.PFRDepartment1 = null;
            }

            // Creates the SyncInfo row if it is missing before copying. bEntity.SyncInfo must be
            // set, or the copy throws.
            MapSyncInfoBusinessToStorage(sEntity, bEntity);

            sEntity.LastSyncExchangeNumber = bEntity.LastSyncExchangeNumber;
            sEntity.LastSyncTransactionNumber = bEntity.LastSyncTransactionNumber;
            // CryptMode is stored as its byte value and cast back to the enum on read.
            sEntity.CryptMode = (byte)bEntity.CryptMode;
        }

        public override void MapStorageToBusines(Implementation.Content.DataContext.Connection sEntity, IConnection bEntity)
        {
            bEntity.Identifier = new System.Guid(sEntity.Identifier);
            // First throws InvalidOperationException when the row's company is not among the
            // current user's available companies, so a connection loads only for such a company.
            bEntity.Company = _appState.CompaniesAvailableForCurrentUser.First(c => c.Identifier == new System.Guid(sEntity.Company.Identifier));
            // When the main department link is null, the business value is left as it was instead
            // of being cleared.
            if (sEntity.PFRDepartment != null) 
                bEntity.MainPfrDepartment = _pfrDepartmentMapper.MapStorageToBusines(sEntity.PFRDepartment);

            if (sEntity.PFRDepartment1 != null)
            {
                bEntity.AdditionalPfrDepartment = _pfrDepartmentMapper.MapStorageToBusines(sEntity.PFRDepartment1);
            }
            else
            {
                bEntity.AdditionalPfrDepartment = null;
            }

            bEntity.RegistrationNumber = sEntity.RegNumber;
            bEntity.Email = sEntity.Email;
            bEntity.PackNumber = sEntity.PackNumber;
            bEntity.SyncIdentifier = sEntity.SyncIdentifier;
            bEntity.CanExchangeMail = sEntity.CanExchangeMail;

            // Always replaces SyncInfo with a fresh object, so a row without sync data yields
            // default states and dates.
            MapSyncInfoStorageToBusiness(sEntity, bEntity);

            bEntity.LastSyncTransactionNumber = sEntity.LastSyncTransactionNumber;
            bEntity.LastSyncExchangeNumber = sEntity.LastSyncExchangeNumber;
            bEntity.CryptMode = (LANBEREL.Repository.Enums.CryptMode)sEntity.CryptMode;
            bEntity.ConnectionRegistered = sEntity.ConnectionRegistered;
            bEntity.AdditionalRegistrationMessage = sEntity.AdditionalRegistrationMessage;
        }

        /// <summary>
        /// Creates a ConnectionEntity and fills it through the two-argument overload.
        /// </summary>
        public override IConnection MapStorageToBusines(Implementation.Content.DataContext.Connection sEntity)
        {
            var connection = new ConnectionEntity();
            MapStorageToBusines(sEntity, connection);
            return connection;
        }

        private void MapSyncInfoStorageToBusiness(Implementation.Content.DataContext.Connection sEntity, IConnection bEntity)
        {
            bEntity.SyncInfo = new ConnectionSyncInfo();
            if (sEntity.SyncInfo != null)
            {
                bEntity.SyncInfo.ExchangesSyncState = (SyncStates)sEntity.SyncInfo.ExchangesSyncState;
                bEntity.SyncInfo.LastExchangesSyncDate = sEntity.SyncInfo.LastExchangesSyncDate;
                bEntity.SyncInfo.LastParametersSyncDate = sEntity.SyncInfo.LastParametersSyncDate;
                bEntity.SyncInfo.ParametersSyncState = (SyncStates)sEntity.SyncInfo.ParametersSyncState;

            }
        }

        private void MapSyncInfoBusinessToStorage(Implementation.Content.DataContext.Connection sEntity, IConnection bEntity)
        {
            // Reuses an existing SyncInfo row so a save updates it in place. A new row is attached
            // only when none exists yet.
            if (sEntity.SyncInfo == null)
            {
                sEntity.SyncInfo = new DataContext.SyncInfo();
            }
            // Sync states are stored as ints and cast back to SyncStates when read.
            sEntity.SyncInfo.ExchangesSyncState = (int)bEntity.SyncInfo.ExchangesSyncState;
            sEntity.SyncInfo.LastExchangesSyncDate = bEntity.SyncInfo.LastExchangesSyncDate;
            sEntity.SyncInfo.LastParametersSyncDate = bEntity.SyncInfo.LastParametersSyncDate;
            sEntity.SyncInfo.ParametersSyncState = (int)bEntity.SyncInfo.ParametersSyncState;
        }
    }
}
