/*
 * Lists the available routes of the company stored under ReportingCompany in the module
 * environment and sends the chosen one to the letter editor. Each navigation to this view
 * registers the global command inf:ConfirmLetterCreationCommand, which OnNavigatedFrom
 * unregisters, and reloads the routes; the command can run only once a route is selected. Running
 * it navigates the reporting content panel region to the write-mail view and publishes
 * ViewLetterEvent with the selected route's adapted connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Lets the user pick a route of the reporting company, then opens the letter editor for it.
    /// </summary>
    public class FsgsLetterParamsViewModel : WithCommandsViewModel, IFsgsLetterParamsViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IFsgsModuleEnvironment _moduleEnvironment;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGlobalCommands _globalCommands;
        /// <summary>
        /// Always a List, since the Connections setter copies into one; SetupConnections relies on
        /// its Count.
        /// </summary>
        private List<ConnectionsAdapter> _connections = new List<ConnectionsAdapter>();
        private ConnectionsAdapter _selectedConnection;

        public FsgsLetterParamsViewModel(IRegionManager regionManager, IFsgsDalFacade dalFacade, IFsgsUoWService uowService,
            IFsgsModuleEnvironment moduleEnvironment, IEventAggregator eventAggregator, IGlobalCommands globalCommands)
        {
            _regionManager = regionManager;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _moduleEnvironment = moduleEnvironment;
            _eventAggregator = eventAggregator;
            _globalCommands = globalCommands;
        }

        public IEnumerable<ConnectionsAdapter> Connections
        {
            get { return _connections; }
            private set
            {
                _connections = value.ToList();
                RaisePropertyChanged(() => Connections);
            }
        }

        public ConnectionsAdapter SelectedConnection
        {
            get { return _selectedConnection; }
            set
            {
                _selectedConnection = value;
                RaisePropertyChanged(() => SelectedConnection);
            }
        }

        public bool KeepAlive { get { return true; } }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _globalCommands.UnregisterCommand("inf:ConfirmLetterCreationCommand");
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _globalCommands.RegisterCommand("inf:ConfirmLetterCreationCommand", new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleGoNext, CanHandleGoNext)), true);

            // The company is read on every navigation, so a change of reporting company between
            // visits is picked up here.
            var company = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany;
            SetupConnections(company);
        }

        private bool CanHandleGoNext()
        {
            return _selectedConnection.IsNotNull();
        }

        /// <summary>
        /// Requests the write-mail view before publishing the event and reads only AdaptedItem from
        /// the selection; CanHandleGoNext ensures _selectedConnection is set whenever the command
        /// may run.
        /// </summary>
        private void HandleGoNext()
        {
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.FsgsWriteMailView);
            _eventAggregator.GetEvent<ViewLetterEvent>().Publish(new ViewLetterEventArgs(_selectedConnection.AdaptedItem));
        }

        private void SetupConnections(ICompany company)
        {
            // Without a company nothing is queried, and the routes and selection from the previous
            // visit stay as they were.
            if (company.IsNull())
            {
                return;
            }
            // Only connections of this company marked available are loaded, inside a UseDirtyDb
            // unit-of-work scope that ends before the selection step.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.UseDirtyDb))
            {
                Connections = _dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam
                {
                    CompanyIdentifiers = new[] { company.Identifier },
                    IsAvailable = true
                }).Select(c => new ConnectionsAdapter(c)).ToList();
            }
            // A single route is chosen for the user, which also enables the confirm command; with
            // zero or several, the selection is left as it was.
            if (_connections.Count == 1)
            {
                SelectedConnection = _connections.First();
            }
        }
    }
}
