/*
 * Builds the list of a company's fund connections that the server knows by the CEO certificate
 * thumbprint but that are not yet stored locally, then saves them on request. Initialize fills
 * Routes with unsaved connection objects. HandleAdd (the "AddCommand") or AddAll then persists
 * them in a unit-of-work scope. Each persists and commits, then removes the saved items from
 * Routes on the UI thread and publishes SyncCompletedEvent with the connection's company. Routes
 * is only changed through the dispatcher, so Initialize must run before either save path has
 * anything to do.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using IConnection = LANBEREL.Pribevio.DAL.Entities.IConnection;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Finds a company's fund connections on the server by the CEO certificate and lets the user
    /// save them one by one or all at once.
    /// </summary>
    internal class PribevioCompanyImportParamsViewModel : WithCommandsViewModel, IPribevioCompanyImportParamsViewModel
    {
        protected readonly IWcfFactory _wcfFactory;
        protected readonly IPribevioSettingsService _settings;
        protected readonly IPribevioDalFacade _dalFacade;
        protected readonly IPribevioUoWService _uowService;
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IDispatcherService _dispatcherService;

        public PribevioCompanyImportParamsViewModel(IWcfFactory wcfFactory, IPribevioSettingsService settings, IPribevioDalFacade dalFacade,
            IPribevioUoWService uowService, IEventAggregator eventAggregator, IDispatcherService dispatcherService)
        {
            _wcfFactory = wcfFactory;
            _settings = settings;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _dispatcherService = dispatcherService;
            Commands["AddCommand"] = new DelegateCommand<IPribevioConnectionAdapter>(HandleAdd);
        }

        /// <summary>
        /// Holds adapters over connections created in Initialize; entries leave it only after they
        /// have been saved and committed.
        /// </summary>
        public ObservableCollection<IPribevioConnectionAdapter> Routes { get; } = new ObservableCollection<IPribevioConnectionAdapter>();

        /// <summary>
        /// Computed from Routes, so it raises no change notice of its own; HandleAdd raises one by
        /// hand.
        /// </summary>
        public int RoutesCount => Routes.Count;

        public void Initialize(ICompany company)
        {
            // The proxy is disposed when the method ends, after the server search and the whole
            // loop.
            using (var wcfProxy = _wcfFactory.CreateInfoServiceProxy(_settings.PribevioServerHost, _settings.PribevioServerPort, _settings.PribevioServerAlternativeHost, _settings.PribevioServerAlternativePort))
            {
                var searchResult = wcfProxy.Proxy.SearchPribevioAbonentByCert(company.CeoCertificateThumbprint);
                IConnection[] allConnections;
                using (_uowService.GetScope())
                {
                    // The query is materialized with ToArray inside the scope, so the duplicate
                    // check below can read it after the scope is disposed.
                    allConnections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam { CompanyIdentifier = company.Identifier }).ToArray();
                }

                // Clearing first makes a repeated Initialize replace the list rather than append
                // to it.
                _dispatcherService.ExecuteInUIThread(() => Routes.Clear());
                // A null Abonents array from the server is treated as no results. For example, if
                // X is already stored and the server returns X and Y, only Y is listed.
                foreach (var route in (searchResult.Abonents ?? new InfoServiceProxy.InfoService.PribevioAbonentInfo[0]).ToArray())
                {
                    // Connections already stored for the company are skipped, so reimport adds no duplicates.
                    if (allConnections.Any(c => c.RegNumber == route.RegNumber))
                        continue;

                    // The connection is only built and filled here; Save is called solely in
                    // HandleAdd or AddAll.
                    var newConnection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(company).Done();
                    newConnection.Email = route.Email;
                    newConnection.RegNumber = route.RegNumber;
                    _dispatcherService.ExecuteInUIThread(() => Routes.Add(new PribevioConnectionAdapter(newConnection, false)));
                }
            }
        }

        public void AddAll()
        {
            // All saves share one scope with a single Commit, and Commit is not reached if any
            // Save throws.
            using (var uow = _uowService.GetScope())
            {
                foreach (var route in Routes.ToArray())
                {
                    _dalFacade.Repositories.ConnectionRepository.Save(route.AdaptedItem);
                }
                uow.Commit();
            }

            _dispatcherService.ExecuteInUIThread(() =>
            {
                // Every route was created for the company passed to Initialize, so the first one's
                // company stands for all. The event is published once, and not at all when the
                // list is empty.
                if (Routes.Any())
                {
                    _eventAggregator.GetEvent<SyncCompletedEvent>().Publish(Routes.First().AdaptedItem.Company);
                }
                Routes.Clear();
            });
        }

        private void HandleAdd(IPribevioConnectionAdapter route)
        {
            // Saves and commits one connection on its own.
            using (var uow = _uowService.GetScope())
            {
                _dalFacade.Repositories.ConnectionRepository.Save(route.AdaptedItem);
                uow.Commit();
            }

            _dispatcherService.ExecuteInUIThread(() =>
            {
                Routes.Remove(route);
                _eventAggregator.GetEvent<SyncCompletedEvent>().Publish(route.AdaptedItem.Company);
                // Needed because RoutesCount is derived from Routes and would not otherwise update
                // after the removal.
                RaisePropertyChanged(() => RoutesCount);
            });
        }
    }
}
