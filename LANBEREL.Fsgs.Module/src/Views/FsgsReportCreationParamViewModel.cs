/*
 * Collects a route and a report template for the company stored under ReportingCompany, then opens
 * a new report in a dialog. Each navigation here registers inf:ConfirmReportingCreationCommand,
 * clears both choices and reloads the routes; OnNavigatedFrom unregisters the command. The
 * template comes from a second dialog showing the report list, and the confirm command runs only
 * when both a route and a template are set. Confirming opens FsgsDocumentView in a new dialog host
 * and publishes ViewDocumentEvent in CreateNew mode with both choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Lets the user pick a route and a report template of the reporting company, then opens a new
    /// report for them.
    /// </summary>
    public class FsgsReportCreationParamViewModel : WithCommandsViewModel, IFsgsReportCreationParamViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IFsgsModuleEnvironment _moduleEnvironment;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGlobalCommands _globalCommands;
        private readonly IHostContentFactory _hostFactory;
        /// <summary>
        /// Always a List, because the Connections setter copies into one, which lets
        /// SetupConnections check Count.
        /// </summary>
        private List<ConnectionsAdapter> _connections = new List<ConnectionsAdapter>();
        private ConnectionsAdapter _selectedConnection;
        /// <summary>
        /// Written through SelectedMetaForm, so every change raises PropertyChanged.
        /// </summary>
        private IMetaFormSummary _selectedMetaForm;

        public FsgsReportCreationParamViewModel(IRegionManager regionManager, IFsgsDalFacade dalFacade, IFsgsUoWService uowService,
            IFsgsModuleEnvironment moduleEnvironment, IEventAggregator eventAggregator, IGlobalCommands globalCommands,
            IHostContentFactory hostFactory)
        {
            _regionManager = regionManager;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _moduleEnvironment = moduleEnvironment;
            _eventAggregator = eventAggregator;
            _globalCommands = globalCommands;
            _hostFactory = hostFactory;
            DialogRequest = new CanCloseUserDialogRequestt();
            _commands["SelectMetaForm"] = new DelegateCommand(HandleSelectMetaForm);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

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

        public IMetaFormSummary SelectedMetaForm
        {
            get { return _selectedMetaForm; }
            set
            {
                _selectedMetaForm = value;
                RaisePropertyChanged(() => SelectedMetaForm);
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
            _globalCommands.UnregisterCommand("inf:ConfirmReportingCreationCommand");
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _globalCommands.RegisterCommand("inf:ConfirmReportingCreationCommand", new AutoCanExecuteCommandWrapper(
                new DelegateCommand(HandleGoNext, CanHandleGoNext)), true);

            // Both choices are cleared before the routes load, so nothing from an earlier visit
            // carries over and the confirm command stays disabled until the user chooses again;
            // SetupConnections may still preselect a single route.
            SelectedMetaForm = null;
            SelectedConnection = null;
            SetupConnections(_moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany);
        }

        private bool CanHandleGoNext()
        {
            return _selectedConnection.IsNotNull() && _selectedMetaForm.IsNotNull();
        }

        /// <summary>
        /// Runs only when CanHandleGoNext holds, so both _selectedConnection and _selectedMetaForm
        /// are set. The payload is a new instance of the ViewDocumentEvent type itself, published
        /// after the document view has been requested in the host's region.
        /// </summary>
        private void HandleGoNext()
        {
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.FsgsDocumentView);
            _eventAggregator.GetEvent<ViewDocumentEvent>().Publish(new ViewDocumentEvent
            {
                ViewMode = ViewMode.CreateNew,
                MetaFormSummary = _selectedMetaForm,
                Connection = _selectedConnection.AdaptedItem
            });
        }

        /// <summary>
        /// Shows the template list in a dialog; when it closes, its choice (none when it was closed
        /// without one) becomes the report's template.
        /// </summary>
        private void HandleSelectMetaForm()
        {
            var host = _hostFactory.CreateHost();
            // The close callback is attached before the dialog is raised. It casts whatever it
            // receives to IReportListViewModel, so that object must implement the interface or the
            // cast throws.
            host.AfterClose(list => SelectedMetaForm = ((IReportListViewModel)list).SelectedMetaForm);
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.ReportListView);
        }

        private void SetupConnections(ICompany company)
        {
            if (company.IsNull())
            {
                // A missing company empties the route list, so routes of an earlier company are
                // not offered; no query runs.
                Connections = Enumerable.Empty<ConnectionsAdapter>();
                return;
            }
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.UseDirtyDb))
            {
                // Only available connections of the company are read, inside a UseDirtyDb
                // unit-of-work scope that closes before the selection step.
                Connections = _dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam
                {
                    CompanyIdentifiers = new[] { company.Identifier },
                    IsAvailable = true
                }).Select(c => new ConnectionsAdapter(c)).ToList();
            }
            // With exactly one route it is preselected, so the user only has to pick a template;
            // otherwise SelectedConnection stays null from OnNavigatedTo.
            if (_connections.Count == 1)
            {
                SelectedConnection = _connections.First();
            }
        }
    }
}
