/*
 * Creates a hidden error-list view. Each call builds a new HiddenErrorListViewModel from the
 * per-call module, company and connection identifiers. It also passes in the region manager, event
 * aggregator, application state, host content factory and errors handler service, which were
 * injected once in the constructor. The view model is wrapped in a HiddenErrorListView that also
 * receives the application state.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Services
{
    public class HiddenErrorListViewFactory : IHiddenErrorListViewFactory
    {
        private IApplicationState _appState;
        private IErrorsHandlerService _errorsHandlerService;

        private IEventAggregator _eventAggregator;

        private IHostContentFactory _hostFactory;        
        private IRegionManager _regionManager;

        public HiddenErrorListViewFactory(IRegionManager regionManager, IEventAggregator eventAggregator,
                                          IApplicationState appState,
                                          IHostContentFactory hostFactory,
                                          IErrorsHandlerService errorsHandlerService)
        {            
            this._regionManager = regionManager;
            this._eventAggregator = eventAggregator;
            this._appState = appState;
            this._hostFactory = hostFactory;
            this._errorsHandlerService = errorsHandlerService;
        }

        public IView<IHiddenErrorListViewModel> CreateErrorListView(ModuleType? module, ICompany company, IEnumerable<string> connectionsIdentifiers)
        {
            // The view model is constructed directly rather than through a delegate, so every call
            // produces a separate instance. The factory keeps no reference to it.
            var viewModel = new HiddenErrorListViewModel(this._regionManager, this._eventAggregator, this._appState, this._hostFactory, this._errorsHandlerService, company, module, connectionsIdentifiers);

            return new HiddenErrorListView(viewModel, this._appState);
        }
    }
}
