/*
 * Collects the connection and the request form for a new information request, then opens a new
 * document for them. OnNavigatedTo reads the reporting company from the module environment, loads
 * that company's available connections inside a unit-of-work scope and preselects the first one.
 * The Create command stays disabled until a connection and one of the three offered forms are both
 * chosen. Create looks up the current form description and raises the dialog request with a new
 * content host. It then asks for the document view to be shown in that host's region, and only
 * after that publishes PribevioOpenDocumentEvent with the form, CreateNew mode and the connection.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using IConnection = LANBEREL.Pribevio.DAL.Entities.IConnection;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Parameters of a new information request to the fund for the company chosen on the
    /// preparation screen: the connection and the request form. Create opens the new document.
    /// </summary>
    internal class PribevioInfoRequestParamsViewModel : WithCommandsViewModel, IPribevioInfoRequestParamsViewModel
    {
        /// <summary>
        /// These are the only forms offered. Forms returns this array unchanged, so a form type
        /// added here becomes selectable and reaches GetActualForm on Create.
        /// </summary>
        private static readonly FormType[] RequestForms = { FormType.ConfirmationRequest, FormType.PaymentStatusRequest, FormType.NoticeTerminationRequest };

        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioFormInfoFacade _formInfoFacade;
        private readonly IPribevioModuleEnvironment _moduleEnvironment;
        /// <summary>
        /// Starts empty rather than null, so the view and the FirstOrDefault call in OnNavigatedTo
        /// still work when no company is set.
        /// </summary>
        private IEnumerable<IConnection> _connections = Enumerable.Empty<IConnection>();
        private IConnection _selectedConnection;
        private FormType? _selectedForm;

        public PribevioInfoRequestParamsViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IHostContentFactory hostFactory,
            IPribevioUoWService uowService, IPribevioDalFacade dalFacade, IPribevioFormInfoFacade formInfoFacade, IPribevioModuleEnvironment moduleEnvironment)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _formInfoFacade = formInfoFacade;
            _moduleEnvironment = moduleEnvironment;
            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorRequest = new UserDialogRequest();
            // Create runs through this command only when both selections are made. That is what
            // lets Create read SelectedForm.Value without a null check.
            _commands["Create"] = new DelegateCommand(Create, () => SelectedConnection != null && SelectedForm.HasValue);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ErrorRequest { get; private set; }

        public IEnumerable<IConnection> Connections
        {
            get { return _connections; }
            private set
            {
                _connections = value;
                RaisePropertyChanged(() => Connections);
            }
        }

        public IConnection SelectedConnection
        {
            get { return _selectedConnection; }
            set
            {
                _selectedConnection = value;
                RaisePropertyChanged(() => SelectedConnection);
            }
        }

        public IEnumerable<FormType> Forms
        {
            get { return RequestForms; }
        }

        public FormType? SelectedForm
        {
            get { return _selectedForm; }
            set
            {
                _selectedForm = value;
                RaisePropertyChanged(() => SelectedForm);
            }
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Loads the available connections of the company stored in the module environment.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The as cast yields null when the parameter is missing or is not a company. Returning
            // then leaves the connection list empty and Create disabled.
            var company = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany;
            if (company == null)
            {
                return;
            }
            using (_uowService.GetScope())
            {
                // ToList runs the query while the unit-of-work scope is still open. A deferred
                // query would only run after the scope was disposed.
                Connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam
                {
                    CompanyIdentifier = company.Identifier,
                    IsAvailable = true
                }).ToList();
            }
            // Preselects the first available connection, or null when the company has none.
            SelectedConnection = Connections.FirstOrDefault();
        }

        internal void Create()
        {
            // Value throws when no form is chosen, so a direct call to Create needs the same
            // precondition as the command.
            var formInfo = _formInfoFacade.GetActualForm(SelectedForm.Value);
            if (formInfo == null)
            {
                // When the form description is missing, no host is created and nothing is
                // navigated.
                ErrorRequest.Raise("Не найдена форма запроса");
                return;
            }
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            // The event is published after this navigation request, so a document view placed in
            // the new host's region can receive it.
            _regionManager.RequestNavigate(host.RegionName, ViewNames.PribevioDocumentView);
            _eventAggregator.GetEvent<PribevioOpenDocumentEvent>().Publish(new PribevioOpenDocumentEvent
            {
                SelectedFormInfo = formInfo,
                Mode = ViewMode.CreateNew,
                Connection = SelectedConnection
            });
        }
    }
}
