/*
 * Builds the PFR tree view for a company, or returns null when the company has no PFR connection.
 * It loads the company's connections in a unit-of-work scope without a transaction. It then hands
 * them and every injected service to a new PfrTreeViewModel, which is set up before being wrapped
 * in its view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.WPF;
using LANBEREL.FormInfrastructure.Services;

namespace LANBEREL.Pfr.Module {
    /// <summary>
    /// Имплементация фабрики представлений деревьев ПФР
    /// </summary>
    internal class TreeFactory : ITreeFactory {
        /// <summary>
        /// These fields only hold injected services to pass on to the tree view model; the factory
        /// itself uses just the DAL facade and the unit-of-work service.
        /// </summary>
        private IPfrDalFacade _dalFacade;
        private IEventAggregator _eventAggregator;
        private IRegionManager _regionManager;
        private IPfrUoWService _uowService;
        private IApplicationState _appState;
        private IPfrReportingStatisticRepository _reportingStatistic;
        private IErrorsHandlerService _errorsHandlerService;
        private IErrorListViewFactory _viewFactory;
        private readonly INotProcessedListViewFactory _notProcessedListFactory;
        private IDispatcherService _dispatcherService;

        public TreeFactory(IPfrDalFacade dalFacade,
                                 IEventAggregator eventAggregator,
                                 IRegionManager regionManager,
                                 IPfrUoWService uowService,
                                 IApplicationState appState,
                                 IPfrReportingStatisticRepository reportingStatistic,
                                 IErrorsHandlerService errorsHandlerService,
                                 IErrorListViewFactory viewFactory,
                                 INotProcessedListViewFactory notProcessedListFactory,
                                 IDispatcherService dispatcherService
                                 ) {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _appState = appState;
            _reportingStatistic = reportingStatistic;
            _errorsHandlerService = errorsHandlerService;
            _viewFactory = viewFactory;
            _notProcessedListFactory=notProcessedListFactory;
            _dispatcherService=dispatcherService;
        }

        public PfrTreeView Create(ICompany company) {
            //если организации нет подключения - нечего писать
            IEnumerable<IConnection> connections;
            // ToList runs inside the scope, so the connections are loaded before the scope is
            // disposed and the later Count works on the in-memory list.
            using (var uow = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.TransactionScopeNotRequired)) 
                connections = _dalFacade.Repositories.ConnectionRepository.Query(new PfrConnectionQueryParam { CompanyIdentifier = company.Identifier }).ToList();
            // No connections means there is nothing to show, so the method returns null and
            // callers must check for it. One or more connections always yields a view.
            if (connections.Count() > 0) {
                var treeVm = new PfrTreeViewModel(_dalFacade, _eventAggregator, _regionManager, _uowService,
                    _appState, _reportingStatistic, _errorsHandlerService, _viewFactory, _notProcessedListFactory,_dispatcherService);
                // SetupViewModel gets the company and the already loaded connections before the
                // view is created around the view model.
                treeVm.SetupViewModel(company, connections);
                return new PfrTreeView(treeVm);
            }
            else
                return null;
        }
    }
}
