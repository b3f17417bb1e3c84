/*
 * Fills in the connection-specific parts of a generic single-connection sync settings view model.
 * It looks up the company's connection, exposes that connection's sync info, and builds the
 * parameter and exchange sync activities. It also clears the stored sync state when the sync
 * account is deleted. Every repository access opens its own unit-of-work scope, and only the reset
 * commits. Both activities get the same callback: create a host, raise ChooseSyncDialogRequest
 * with it, then add the view the activity supplies to the host's region. Whether sync info is
 * shown follows ConnectionIsNeedChangedEvent.
 */
using LANBEREL.Edo.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using System;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using System.Linq;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Synchronization;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Repository.Activities;
using LANBEREL.Infrastructure.DAL.Enums;
using IConnection = LANBEREL.Edo.DAL.Entities.IConnection;

namespace LANBEREL.Edo.Module.Views
{
    internal class EdoCompanySynsViewModel : SingleConnectionSyncSettingsViewModel<IConnection>, IEdoCompanySynsViewModel
    {
        #region Fields

        protected IEdoUoWService _uowService;
        protected IEdoDalFacade _dalFacade;
        protected IEdoSyncService _syncService;
        protected IHostContentFactory _hostFactory;
        protected IRegionManager _regionManager;
        protected IEdoActivitiesSet _activitiesSet;

        #endregion fields

        #region Constructor

        public EdoCompanySynsViewModel(IEventAggregator eventAggregator, IEdoUoWService uowService, IEdoDalFacade dalFacade,
            ILoggerFacade logger, IEdoSyncService syncService, IApplicationState appState, IHostContentFactory hostFactory,
            IRegionManager regionManager, IEdoActivitiesSet activitiesSet)
            : base(eventAggregator, logger, hostFactory, regionManager)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _syncService = syncService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _activitiesSet = activitiesSet;
            // Both dialog requests are created here, so they already exist when an activity
            // callback or the interface accessor first uses them.
            ChooseSyncDialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
        }

        #endregion constructor.

        public CanCloseUserDialogRequestt ChooseSyncDialogRequest { get; private set; }

        #region Реализация абстрактных методов

        protected override void SubscribeEvents()
        {
            base.SubscribeEvents();
            _eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>().Subscribe(x => IsShowSyncInfo = x.IsShowView);
        }

        protected override void OnSyncAccountDelete(ICompany company)
        {
            IConnection connection = GetConnectionForCompany(company);
            // A company with no stored connection has nothing to reset, so no scope is opened.
            if (connection != null)
            {
                using (var scope = _uowService.GetScope())
                {
                    // Each chained assignment updates both the persisted sync info and the
                    // matching view-model property. This keeps the displayed state equal to what
                    // is saved: both sync states become None and both dates become null.
                    connection.SyncInfo.ExchangesSyncState = ExchangesSyncState = SyncStates.None;
                    connection.SyncInfo.LastExchangesSyncDate = LastExchangesDateSync = null;
                    connection.SyncInfo.LastParametersSyncDate = LastParametersDateSync = null;
                    connection.SyncInfo.ParametersSyncState = ConnectionSyncState = SyncStates.None;
                    _dalFacade.Repositories.ConnectionRepository.Save(connection);
                    scope.Commit();
                }
            }
        }

        protected override LANBEREL.Repository.Activities.IActivity GetSyncParametrsActivity(IConnection connection)
        {
            return _activitiesSet.GetCompanyParametersSyncActivity(connection, view =>
            {
                var host = _hostFactory.CreateHost();
                // The dialog is raised with the new host before the view is added, and the view
                // goes into the region that host names.
                ChooseSyncDialogRequest.Raise(host);
                _regionManager.AddToRegion(host.RegionName, view);
            });
        }

        protected override LANBEREL.Repository.Activities.IActivity GetSyncExchangesActivity(IConnection connection, ICompany company)
        {
            return _activitiesSet.GetReportingSendReceiveSyncActivity(connection, view =>
            {
                var host = _hostFactory.CreateHost();
                ChooseSyncDialogRequest.Raise(host);
                _regionManager.AddToRegion(host.RegionName, view);
            });
        }

        protected override IConnection GetConnectionForCompany(ICompany company)
        {
            IConnection result;
            using (_uowService.GetScope())
            {
                // Takes the first connection whose company identifier matches, or null if there is
                // none. The scope is only for reading and is disposed without a commit.
                result = _dalFacade.Repositories.ConnectionRepository.Query(
                        new EdoConnectionQueryParam() { CompanyIdentifiers = new Guid[] { company.Identifier } })
                        .FirstOrDefault();
            }
            return result;
        }

        protected override IConnectionSyncInfo GetSyncInfo(IConnection connection)
        {
            return connection.SyncInfo;
        }

        /// <summary>
        /// The explicit implementations expose the inherited InfoDialog and IsShowSyncInfo through
        /// IEdoCompanySynsViewModel. Through the interface, IsShowSyncInfo can only be read.
        /// </summary>
        UserDialogRequest IEdoCompanySynsViewModel.InfoDialog
        {
            get { return InfoDialog; }
            set { InfoDialog = value; }
        }

        bool IEdoCompanySynsViewModel.IsShowSyncInfo
        {
            get { return IsShowSyncInfo; }
        }

        #endregion
    }
}
