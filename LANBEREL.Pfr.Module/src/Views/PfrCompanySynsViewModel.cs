/*
 * Tracks and runs synchronization for every connection of one company. It supplies the base
 * multi-connection screen with connection adapters and with the activities that sync parameters or
 * exchanges. Each read opens its own scope from the unit-of-work service and turns results into
 * lists before the scope closes, so no adapter enumerates a query after disposal. Deleting the
 * sync account resets the sync fields of every connection in one committed scope, then asks the
 * base class to refresh.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Repository.Activities;
using LANBEREL.Utility.Interactions;
using ICompany = LANBEREL.Infrastructure.DAL.Entities.ICompany;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Состояние синхронизации каждого подключения ПФР редактируемой организации, синхронизация
    /// параметров и обменов по подключению.
    /// </summary>
    internal class PfrCompanySynsViewModel : MultyConnectionSyncSettingsViewModel<ConnectionSyncAdapter>, IPfrCompanySynsViewModel
    {
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        private readonly IPfrActivitiesSet _activitiesSet;

        public PfrCompanySynsViewModel(IEventAggregator eventAggregator, ILoggerFacade logger, IHostContentFactory hostFactory,
            IRegionManager regionManager, IPfrUoWService uowService, IPfrDalFacade dalFacade, IPfrActivitiesSet activitiesSet)
            : base(eventAggregator, logger, hostFactory, regionManager)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _activitiesSet = activitiesSet;
            InfoDialog = new UserDialogRequest();
        }

        protected override void SubscribeEvents()
        {
            // The base subscriptions are kept, and this override adds one more.
            base.SubscribeEvents();
            // The sync details follow the connection switch of the company registration screen.
            _eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>().Subscribe(x => IsShowSyncInfo = x.IsShowView);
        }

        protected override void OnSyncAccountDelete(ICompany company)
        {
            // One scope covers all connections, so the single Commit below covers every save
            // together. If an exception is thrown before Commit, Commit is never reached.
            using (var scope = _uowService.GetScope())
            {
                foreach (IConnection connection in QueryConnections(company))
                {
                    // Both exchanges and parameters go back to None with a null date, so the
                    // connection reads as never synchronized.
                    connection.SyncInfo.ExchangesSyncState = SyncStates.None;
                    connection.SyncInfo.LastExchangesSyncDate = null;
                    connection.SyncInfo.ParametersSyncState = SyncStates.None;
                    connection.SyncInfo.LastParametersSyncDate = null;
                    _dalFacade.Repositories.ConnectionRepository.Save(connection);
                }
                scope.Commit();
            }
            // The refresh runs only after the scope has been committed and disposed.
            RefreshSyncStates(company);
        }

        protected override IEnumerable<ConnectionSyncAdapter> GetConnectionsForCompany(ICompany company)
        {
            // QueryConnections already returns a list, and the adapters are built with ToList
            // inside the scope, so nothing is read after disposal.
            using (_uowService.GetScope())
            {
                return QueryConnections(company).Select(c => new ConnectionSyncAdapter(c)).ToList();
            }
        }

        protected override ConnectionSyncAdapter GetConnectionForCompany(ICompany company, ConnectionSyncAdapter connectionAdapter)
        {
            using (_uowService.GetScope())
            {
                // The adapter is matched to a freshly read connection by Identifier. If that
                // connection no longer belongs to the company, null is returned instead of a stale
                // adapter.
                var connection = QueryConnections(company).FirstOrDefault(c => c.Identifier == connectionAdapter.GetAdaptedItem().Identifier);
                return connection == null ? null : new ConnectionSyncAdapter(connection);
            }
        }

        protected override IActivity GetSyncParametrsActivity(ConnectionSyncAdapter connectionAdapter, ICompany company)
        {
            // The company argument is not used. The activity is built from the adapted connection
            // alone.
            return _activitiesSet.GetCompanyParametersSyncActivity(connectionAdapter.GetAdaptedItem());
        }

        protected override IActivity GetSyncExchangesActivity(ConnectionSyncAdapter connectionAdapter, ICompany company)
        {
            // Exchange sync uses the reporting send-receive activity for the same adapted
            // connection.
            return _activitiesSet.GetReportingSendReceiveSyncActivity(connectionAdapter.GetAdaptedItem());
        }

        private IEnumerable<IConnection> QueryConnections(ICompany company)
        {
            // The only filter is the company identifier. ToList runs the query while the caller's
            // scope is open, and a company without connections yields an empty list.
            return _dalFacade.Repositories.ConnectionRepository.Query(
                new PfrConnectionQueryParam { CompanyIdentifier = company.Identifier }).ToList();
        }
    }
}
