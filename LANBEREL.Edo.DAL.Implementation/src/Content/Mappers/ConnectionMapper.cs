/*
 * Copies connection data between the IConnection business model and the Connection Linq-to-SQL
 * row, in both directions. Guid identifiers are stored as strings and parsed back on read. The
 * linked company is found differently in each direction: writing looks it up in the data context's
 * Companies table by its identifier string, while reading picks it from the companies the
 * application state exposes for the current user. Sync information lives in a separate SyncInfo
 * object, whose enum states are stored as integers.
 */
using System;
using System.Linq;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.DAL.Implementation.Content.DataContext;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Edo.DAL.Implementation.Content.Mappers
{
    internal class ConnectionMapper : LinqToSqlMapper<IConnection, Connection, EdoDataContext>
    {
        private IRepositoryMapper<IContractingParty, Edo_ContractingParty> _contractingPartyMapper;
        /// <summary>
        /// Supplies the companies a read may resolve to, so a stored connection whose company is
        /// not in this list cannot be read back.
        /// </summary>
        private readonly IApplicationDataState _appState;

        public ConnectionMapper(IApplicationDataState appState, IRepositoryMapper<IContractingParty, Edo_ContractingParty> contractingPartyMapper, EdoDataContext context)
            : base(context)
        {
            _appState = appState;
            _contractingPartyMapper = contractingPartyMapper;
        }

        public override void MapBusinesToStorage(IConnection bEntity, Connection sEntity)
        {
            // Stored as the Guid's string form, which MapStorageToBusines parses back with the
            // Guid constructor.
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.AbonentIdentifire = bEntity.AbonentIdentifier;
            // The column is a bool, so only Full survives the round trip; any other mode
            // reads back as Limited.
            sEntity.ConnectionWorkMode = bEntity.Mode == ConnectionWorkMode.Full;
            sEntity.Email = bEntity.Email;

            sEntity.CanExchangeMail = bEntity.CanExchangeMail;

            sEntity.MainTaxCode = bEntity.MainTaxCode;

            // FirstOrDefault leaves Company null when no row matches, but bEntity.Company itself
            // must be set, since its Identifier is read unconditionally.
            Company company = DataContext.Companies.FirstOrDefault(c => c.Identifier == bEntity.Company.Identifier.ToString());
            sEntity.Company = company;

            // Creates the SyncInfo row if it is missing, and needs bEntity.SyncInfo to be set.
            this.MapSyncInfoBusinessToStorage(sEntity, bEntity);

            sEntity.LastSyncExchangeNumber = bEntity.LastSyncExchangeNumber;
            sEntity.LastSyncTransactionNumber = bEntity.LastSyncTransactionNumber;

            sEntity.ConnectionRegistered = bEntity.ConnectionRegistered;
            sEntity.AdditionalRegistrationMessage = bEntity.AdditionalRegistrationMessage;


            sEntity.ResponsibleFirstName = bEntity.ResponsibleFirstName;
            sEntity.ResponsibleLastName = bEntity.ResponsibleLastName;
            sEntity.ResponsiblePatronymic = bEntity.ResponsiblePatronymic;
        }

        public override void MapStorageToBusines(Connection sEntity, IConnection bEntity)
        {
            // The Guid constructor throws FormatException if the stored string is not a valid
            // Guid.
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.AbonentIdentifier = sEntity.AbonentIdentifire;
            bEntity.Email = sEntity.Email;
            bEntity.Mode = sEntity.ConnectionWorkMode ? ConnectionWorkMode.Full : ConnectionWorkMode.Limited;

            bEntity.CanExchangeMail = sEntity.CanExchangeMail;


            bEntity.MainTaxCode = sEntity.MainTaxCode;

            // First throws InvalidOperationException when the stored company is not among those
            // available to the current user, so the read fails instead of leaving Company null; a
            // row with no Company fails earlier, on the Identifier access.
            bEntity.Company = _appState.CompaniesAvailableForCurrentUser.First(c => c.Identifier == new Guid(sEntity.Company.Identifier));

            
            MapSyncInfoStorageToBusiness(sEntity, bEntity);
 
            bEntity.LastSyncExchangeNumber = sEntity.LastSyncExchangeNumber;
            bEntity.LastSyncTransactionNumber = sEntity.LastSyncTransactionNumber;

            bEntity.ConnectionRegistered = sEntity.ConnectionRegistered;
            bEntity.AdditionalRegistrationMessage = sEntity.AdditionalRegistrationMessage;

             bEntity.ResponsibleFirstName = sEntity.ResponsibleFirstName;
            bEntity.ResponsibleLastName = sEntity.ResponsibleLastName;
            bEntity.ResponsiblePatronymic = sEntity.ResponsiblePatronymic;
        }

        /// <summary>
        /// Creates a fresh ConnectionEntity and fills it through the two-argument overload.
        /// </summary>
        public override IConnection MapStorageToBusines(Connection sEntity)
        {
            var connection = new ConnectionEntity();
            MapStorageToBusines(sEntity, connection);
            return connection;
        }
        private void MapSyncInfoStorageToBusiness(Connection sEntity, IConnection bEntity)
        {

            // A new sync info object is always assigned, so a row without SyncInfo reads back with
            // default states and dates rather than null.
            bEntity.SyncInfo = new ConnectionSyncInfo();
            if (sEntity.SyncInfo != null)
            {
                // The integer columns are cast straight to SyncStates; an integer with no matching
                // member still casts without error.
                bEntity.SyncInfo.ExchangesSyncState = (SyncStates)sEntity.SyncInfo.ExchangesSyncState;
                bEntity.SyncInfo.LastExchangesSyncDate = sEntity.SyncInfo.LastExchangesSyncDate;
                bEntity.SyncInfo.LastParametersSyncDate = sEntity.SyncInfo.LastParametersSyncDate;
                bEntity.SyncInfo.ParametersSyncState = (SyncStates)sEntity.SyncInfo.ParametersSyncState;
            }
        }
        private void MapSyncInfoBusinessToStorage(Connection sEntity, IConnection bEntity)
        {
            // An existing SyncInfo row is updated in place, and only a missing one gets a new
            // instance attached.
            if (sEntity.SyncInfo == null)
            {
                sEntity.SyncInfo = new SyncInfo();
            }
                // Enum states are written as their integer values, the inverse of the casts made
                // on read.
                sEntity.SyncInfo.ExchangesSyncState = (int)bEntity.SyncInfo.ExchangesSyncState;

                sEntity.SyncInfo.LastExchangesSyncDate = bEntity.SyncInfo.LastExchangesSyncDate;
                sEntity.SyncInfo.LastParametersSyncDate = bEntity.SyncInfo.LastParametersSyncDate;
                sEntity.SyncInfo.ParametersSyncState = (int)bEntity.SyncInfo.ParametersSyncState;

        }
    }
}
