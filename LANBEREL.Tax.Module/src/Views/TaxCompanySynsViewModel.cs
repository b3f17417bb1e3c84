/*
 * Tax-specific sync settings for a company's single connection; it fills the base class's hooks
 * using the tax data layer and activity set. The base class asks it for a company's connection,
 * that connection's sync info and the activities for parameter and exchange sync. Each connection
 * lookup and save opens its own unit-of-work scope. Deleting a sync account resets both the stored
 * sync info and the base class's displayed state, then saves and commits.
 * ConnectionIsNeedChangedEvent controls whether the sync info is shown.
 */
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Synchronization;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    internal class TaxCompanySynsViewModel : SingleConnectionSyncSettingsViewModel<IConnection>, ITaxCompanySynsViewModel
    {
        protected ITaxUoWService _uowService;
        protected ITaxDalFacade _dalFacade;
        protected ITaxSyncService _syncService;
        protected IHostContentFactory _hostFactory;
        protected IRegionManager _regionManager;
        protected ITaxActivitiesSet _activitiesSet;

        public TaxCompanySynsViewModel(IEventAggregator eventAggregator, ITaxUoWService uowService, ITaxDalFacade dalFacade, ILoggerFacade logger, ITaxSyncService syncService, IApplicationState appState, IHostContentFactory hostFactory, ITaxActivitiesSet activitiesSet, IRegionManager regionManager) : base(eventAggregator, logger, hostFactory, regionManager)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _syncService = syncService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _activitiesSet = activitiesSet;

            // The dialog request is created in the constructor, so it exists before the view binds
            // to it.
            InfoDialog = new UserDialogRequest();
        }

        protected override void SubscribeEvents()
        {
            base.SubscribeEvents();
            // Base subscriptions are kept; this one shows or hides the sync info using the event's
            // IsShowView flag.
            _eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>().Subscribe(x => IsShowSyncInfo = x.IsShowView);
        }

        protected override void OnSyncAccountDelete(ICompany company)
        {
            var conection = GetConnectionForCompany(company);
            // A company without a connection is left untouched.
            if (conection != null)
            {
                using (var scope = _uowService.GetScope())
                {
                    // Each chained assignment updates the persisted sync info and the matching
                    // base property together. The parameters state goes to ConnectionSyncState.
                    conection.SyncInfo.ExchangesSyncState = base.ExchangesSyncState = SyncStates.None;
                    conection.SyncInfo.LastExchangesSyncDate = base.LastExchangesDateSync = null;
                    conection.SyncInfo.LastParametersSyncDate = base.LastParametersDateSync = null;
                    conection.SyncInfo.ParametersSyncState = base.ConnectionSyncState = SyncStates.None;

                    _dalFacade.Repositories.ConnectionRepository.Save(conection);

                    // The save is committed inside the same scope that loaded nothing new, keeping
                    // the reset as one unit.
                    scope.Commit();
                }
            }
        }

        protected override IActivity GetSyncParametrsActivity(IConnection connection)
        {
            return _activitiesSet.GetCompanyParametersSyncActivity(connection);
        }

        protected override IActivity GetSyncExchangesActivity(IConnection connection, ICompany company)
        {
            // The company argument is ignored; the exchange activity depends only on the
            // connection.
            return _activitiesSet.GetReportingSendReceiveSyncActivity(connection);
        }

        protected override IConnection GetConnectionForCompany(ICompany company)
        {
            IConnection connection;
            using (var scope = _uowService.GetScope())
            {
                // Returns the first connection whose company identifier matches, or null when none
                // does; the scope stays open only for this query.
                connection = _dalFacade.Repositories.ConnectionRepository.Query(new Tax.DAL.QueryObjects.ConnectionQueryParam { CompanyIdentifier = company.Identifier }).FirstOrDefault();
            }
            return connection;
        }

        protected override IConnectionSyncInfo GetSyncInfo(IConnection connection)
        {
            // The sync info is read straight from the connection entity, with no extra query.
            return connection.SyncInfo;
        }
    }
}
