/*
 * Builds the tree view shown for a connection under a given grouping mode. The constructor only
 * stores twelve injected services. Create passes all of them to a new view model, binds that view
 * model to the connection, and wraps it in the matching view. The three route-based modes share
 * the routes-grouped tree, and every other mode falls back to the common tree.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.IonOnline;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Factories;
using LANBEREL.Repository;

using LANBEREL.DictionaryRepository;
using LANBEREL.Tax.Module.Views;

namespace LANBEREL.Tax.Module {
    /// <summary>
    /// No access modifier, so the class is internal to this assembly and is reached through
    /// ITreeFactory.
    /// </summary>
    class TreeFactory : ITreeFactory {
        private readonly ITaxDalFacade _dalFacade;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly ITaxUoWService _uowService;
        private readonly IApplicationState _appState;

        private readonly IIonOnlineInfoService _ionInfoService;
        private readonly IErrorsHandlerService _errorsHandlerService; 

        private readonly ITaxReportingStatisticRepository _reportingStatistic;
        private readonly ISerializableDictionaryService _dictionariesService;
        private readonly ITaxSettingsService _settingsService;
        private readonly IErrorListViewFactory _viewFactory;
        private readonly INotProcessedListViewFactory _notProcessedListFactory;

        /// <summary>
        /// The dependencies are kept only to be handed on, so every view model built by Create
        /// receives these same instances.
        /// </summary>
        public TreeFactory(
            ITaxDalFacade dalFacade,
            IEventAggregator eventAggregator, IRegionManager regionManager,
            ITaxUoWService uowService, IApplicationState appState,
            IIonOnlineInfoService ionInfoService, IErrorsHandlerService errorsHandlerService,
            ITaxReportingStatisticRepository reportingStatistic, ISerializableDictionaryService dictionariesService,
            ITaxSettingsService settingsService, IErrorListViewFactory viewFactory, INotProcessedListViewFactory notProcessedListFactory) {
                _dalFacade = dalFacade;
                _eventAggregator = eventAggregator;
                _regionManager = regionManager;
                _uowService = uowService;
                _appState = appState;
                _ionInfoService = ionInfoService;
                _errorsHandlerService = errorsHandlerService;
                _reportingStatistic = reportingStatistic;
                _dictionariesService = dictionariesService;
                _settingsService = settingsService;
                _viewFactory = viewFactory;
                _notProcessedListFactory = notProcessedListFactory;
        }
        /// <summary>
        /// Each call builds a new view model and view, so two calls for one connection give two
        /// independent trees. For example, ByRoutesAndDocMonth falls through to the routes case
        /// with ByRoutes, while a mode not listed here takes the default branch.
        /// </summary>
        public IConnectionTree Create(IConnection connection, TreeGroupMode mode) {
            switch (mode) {
                case TreeGroupMode.ByRoutes:
                case TreeGroupMode.ByRoutesAndDocMonth:
                case TreeGroupMode.ByRoutesAndTaxReportingPeriod: {
                    var viewModel = new RoutesGroupedTreeViewModel(_dalFacade, _eventAggregator, _regionManager, _uowService, _appState, _ionInfoService, _errorsHandlerService, _reportingStatistic, _dictionariesService, _settingsService, _viewFactory, _notProcessedListFactory);
                    // InitializeConnection runs before the view is constructed, so the view
                    // receives a view model already bound to the connection.
                    viewModel.InitializeConnection(connection);
                    return new RoutesGroupedTreeView(viewModel);
                }                
                // Every mode outside the three route-based values, including any value not named
                // in this switch, gets the common tree built from the same dependencies.
                default: {
                    var viewModel = new CommonTreeViewModel(_dalFacade, _eventAggregator, _regionManager, _uowService, _appState, _ionInfoService, _errorsHandlerService, _reportingStatistic, _dictionariesService, _settingsService, _viewFactory, _notProcessedListFactory);
					viewModel.InitializeConnection(connection);
                    return new CommonTreeView(viewModel);
                }
            }
        }
    }
}
