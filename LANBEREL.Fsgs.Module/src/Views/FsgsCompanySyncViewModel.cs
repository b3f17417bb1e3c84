/*
 * Supplies the company sync settings screen with a company's connections and with the activities
 * that sync each connection's parameters and exchanges. The base class calls these overrides. Each
 * one opens a unit-of-work scope from the FSGS service and reads connections through
 * QueryConnections, which filters the connection repository by the single company identifier.
 * Resetting a deleted sync account writes cleared sync states back through the repository inside
 * one committed scope, then asks the base class to refresh the states it shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Utility.Interactions;
using ICompany = LANBEREL.Infrastructure.DAL.Entities.ICompany;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Sync state of each route of the edited company, with parameters and exchanges sync per route.
    /// </summary>
    internal class FsgsCompanySyncViewModel : MultyConnectionSyncSettingsViewModel<ConnectionSyncAdapter>, IFsgsCompanySyncViewModel
    {
        private readonly IFsgsUoWService _uowService;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsActivitiesSet _activitiesSet;

        public FsgsCompanySyncViewModel(IEventAggregator eventAggregator, ILoggerFacade logger, IHostContentFactory hostFactory,
            IRegionManager regionManager, IFsgsUoWService uowService, IFsgsDalFacade dalFacade, IFsgsActivitiesSet activitiesSet)
            : base(eventAggregator, logger, hostFactory, regionManager)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _activitiesSet = activitiesSet;
            InfoDialog = new UserDialogRequest();
        }

        protected override void OnSyncAccountDelete(ICompany company)
        {
            using (var scope = _uowService.GetScope())
            {
                // Every connection of the company is reset: both sync kinds go to None and both
                // last-sync dates are cleared, so no sync state or date outlives the account.
                foreach (IConnection connection in QueryConnections(company))
                {
                    connection.SyncInfo.ExchangesSyncState = SyncStates.None;
                    connection.SyncInfo.LastExchangesSyncDate = null;
                    connection.SyncInfo.ParametersSyncState = SyncStates.None;
                    connection.SyncInfo.LastParametersSyncDate = null;
                    _dalFacade.Repositories.ConnectionRepository.Save(connection);
                }
                // The commit comes after the whole loop, so all connections are saved within the
                // same scope.
                scope.Commit();
            }
            // The refresh runs after the using block, outside the scope that made the writes.
            RefreshSyncStates(company);
        }

        protected override IEnumerable<ConnectionSyncAdapter> GetConnectionsForCompany(ICompany company)
        {
            using (_uowService.GetScope())
            {
                // The adapters are built and listed while the scope is still open, so no
                // enumeration happens after disposal.
                return QueryConnections(company).Select(c => new ConnectionSyncAdapter(c)).ToList();
            }
        }

        protected override ConnectionSyncAdapter GetConnectionForCompany(ICompany company, ConnectionSyncAdapter connectionAdapter)
        {
            using (_uowService.GetScope())
            {
                // The match is made by Identifier because the adapter passed in holds a connection
                // loaded in an earlier scope. The result is null when the company no longer has
                // that connection.
                IConnection connection = QueryConnections(company).FirstOrDefault(c => c.Identifier == connectionAdapter.AdaptedItem.Identifier);
                return connection == null ? null : new ConnectionSyncAdapter(connection);
            }
        }

        protected override IActivity GetSyncParametrsActivity(ConnectionSyncAdapter connectionAdapter, ICompany company)
        {
            // The parameters sync activity is chosen from the connection the adapter wraps; the
            // exchanges override below does the same with the receive-send activity.
            return _activitiesSet.GetCompanyParametersSyncActivity(connectionAdapter.AdaptedItem);
        }

        protected override IActivity GetSyncExchangesActivity(ConnectionSyncAdapter connectionAdapter, ICompany company)
        {
            return _activitiesSet.GetReportingReceiveSendSyncActivity(connectionAdapter.AdaptedItem);
        }

        private IEnumerable<IConnection> QueryConnections(ICompany company)
        {
            // ToList runs the query at once, so callers get a fixed list that they can enumerate
            // more than once while their scope is open.
            return _dalFacade.Repositories.ConnectionRepository.Query(
                new FsgsConnectionQueryParam { CompanyIdentifiers = new[] { company.Identifier } }).ToList();
        }
    }
}
