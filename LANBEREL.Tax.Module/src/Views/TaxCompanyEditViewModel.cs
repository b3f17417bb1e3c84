/*
 * Edits the tax connection of one company inside the company card. Setup loads or creates the
 * connection, may fill it from an import, wraps its routes in adapters bound to the view, gives
 * the card's change observer the properties to watch and publishes save, registration and
 * validation delegates for the card to call. Commands add and remove routes, keep at most one main
 * route, open and export the power of attorney and check registration on the server. The
 * connection, the adapters in Routes and the errors store are shared state that every step reads
 * and writes. Setup must run before any command or delegate is used.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Views.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Tax card of a company: its connection (routes, e-mail, power of attorney, accountant
    /// certificate), the check of its registration on the server and saving together with the company.
    /// </summary>
    public class TaxCompanyEditViewModel : WithCommandsViewModel, ITaxCompanyEditViewModel
    {
        /// <summary>
        /// Keys of the inherited _commands table that ConfigureCommands fills.
        /// </summary>
        protected const string COMMAND_REMOVE_ROUTE = "RemoveRoute";
        protected const string COMMAND_ADD_ROUTE = "AddRoute";
        protected const string COMMAND_EDIT_PROCURATION = "EditProcuration";
        protected const string COMMAND_EXPORT_PROCURATION = "ExportProcuration";
        protected const string COMMAND_UPDATE_STATUS = "UpdateStatus";

        protected readonly IEventAggregator _eventAggregator;
        protected readonly ITaxUoWService _uowService;
        protected readonly ITaxDalFacade _dalFacade;
        protected readonly IApplicationState _appState;
        protected readonly IViewModelErrorsInfo _errorsInfo;
        protected readonly ICertificateBoxFactory _certBoxFactory;
        protected readonly ITaxActivitiesSet _activitiesSet;
        protected readonly IRegionManager _regionManager;
        protected readonly IHostContentFactory _hostFactory;
        protected readonly IErrorsHandlerService _errorsHandlerService;
        protected readonly ILoggerFacade _logger;
        protected readonly ITaxTalmetraService _talmetraService;
        protected readonly ITaxConnectionImporter _connectionImporter;
        protected readonly IVariableResources _variableResources;
        protected readonly IDocumentTalmetraCheckViewModel _talmetraVm;
        protected readonly IWcfFactory _wcfFactory;
        protected readonly ITaxSettingsService _settings;
        protected readonly IProcurationService _procurationService;
        protected readonly IApplicationSettingsService _appSettings;
        protected readonly IDispatcherService _dispatcherService;
        /// <summary>
        /// Runs an action on the UI thread. The public constructor leaves this to the dispatcher
        /// service, while a derived class may pass its own runner.
        /// </summary>
        protected readonly Action<Action> _runInUI;

        /// <summary>
        /// The company being edited and its connection. Setup sets both, and the commands and the
        /// save and validation delegates need them, so those may run only after Setup.
        /// </summary>
        protected ICompany _editableCompany;
        protected IConnection _editableConnection;
        /// <summary>
        /// Change observer handed in by the card. When it is null nothing is tracked and IsModified
        /// stays false.
        /// </summary>
        protected PropertyChangeObserver _changeObserver;
        /// <summary>
        /// When false, the connection is neither validated nor saved, and a stored connection is
        /// deleted on save.
        /// </summary>
        protected bool _connectionIsNeeded;
        /// <summary>
        /// Kept outside _commands as well, so its CanExecuteChanged can be raised after the power
        /// of attorney form and in UpdateView.
        /// </summary>
        protected DelegateCommand _exportCommand;
        /// <summary>
        /// One adapter per route of the connection. Add and remove change this list and the
        /// connection's route list together.
        /// </summary>
        protected readonly ObservableCollection<ITaxRouteAdapter> _originalRoutes = new ObservableCollection<ITaxRouteAdapter>();
        /// <summary>
        /// Callback taken from the Setup parameters and passed to every route adapter.
        /// </summary>
        protected Action<string> _onMainKppChanged;
        /// <summary>
        /// Actions that undo event subscriptions. They run, and the list is emptied, when the
        /// company is closed.
        /// </summary>
        protected IList<Action> _unSubscriptionActions = new List<Action>();

        private bool _isCreateMode;
        private bool _showOneWindowTaxCode;
        private bool _isSuccessRegistration;
        private string _statusErrorText;
        private bool _hasRoutesAdditionalError;
        private string _routesAdditionalError;
        private string _procurationEmptyError;
        private bool _isProcurationEmpty;
        private bool _isShowRoutes = true;
        private ICertificateBoxViewModel _accountantCertificateBox;

        /// <summary>
        /// Unity uses this constructor; work for the UI thread goes through the dispatcher service.
        /// </summary>
        [InjectionConstructor]
        public TaxCompanyEditViewModel(IEventAggregator eventAggregator, ITaxUoWService uowService, ITaxDalFacade dalFacade, IApplicationState appState, IViewModelErrorsInfo errorsInfo, ICertificateBoxFactory certBoxFactory, ITaxActivitiesSet activitiesSet, IRegionManager regionManager, IHostContentFactory hostFactory, IErrorsHandlerService errorsHandlerService, ILoggerFacade logger, ITaxTalmetraService talmetraService, ITaxConnectionImporter connectionImporter, IVariableResources variableResources, IDocumentTalmetraCheckViewModel talmetraVm, IWcfFactory wcfFactory, ITaxSettingsService settings, IProcurationService procurationService, IApplicationSettingsService appSettings, IDispatcherService dispatcherService)
            : this(eventAggregator, uowService, dalFacade, appState, errorsInfo, certBoxFactory, activitiesSet, regionManager, hostFactory, errorsHandlerService, logger, talmetraService, connectionImporter, variableResources, talmetraVm, wcfFactory, settings, procurationService, appSettings, dispatcherService, null)
        {
        }

        /// <summary>
        /// Stores the dependencies, creates the dialog requests the view binds to and fills the
        /// command table; nothing is loaded until Setup.
        /// </summary>
        protected TaxCompanyEditViewModel(IEventAggregator eventAggregator, ITaxUoWService uowService, ITaxDalFacade dalFacade, IApplicationState appState, IViewModelErrorsInfo errorsInfo, ICertificateBoxFactory certBoxFactory, ITaxActivitiesSet activitiesSet, IRegionManager regionManager, IHostContentFactory hostFactory, IErrorsHandlerService errorsHandlerService, ILoggerFacade logger, ITaxTalmetraService talmetraService, ITaxConnectionImporter connectionImporter, IVariableResources variableResources, IDocumentTalmetraCheckViewModel talmetraVm, IWcfFactory wcfFactory, ITaxSettingsService settings, IProcurationService procurationService, IApplicationSettingsService appSettings, IDispatcherService dispatcherService, Action<Action> runInUI)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _appState = appState;
            _errorsInfo = errorsInfo;
            _certBoxFactory = certBoxFactory;
            _activitiesSet = activitiesSet;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _errorsHandlerService = errorsHandlerService;
            _logger = logger;
            _talmetraService = talmetraService;
            _connectionImporter = connectionImporter;
            _variableResources = variableResources;
            _talmetraVm = talmetraVm;
            _wcfFactory = wcfFactory;
            _settings = settings;
            _procurationService = procurationService;
            _appSettings = appSettings;
            _dispatcherService = dispatcherService;
            _runInUI = runInUI ?? (a => _dispatcherService.ExecuteInUIThread(a));

            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ConfirmChangeTypeDialog = new UserDialogRequest();

            ConfigureCommands();
        }

        #region Properties

        public bool KeepAlive { get { return false; } }

        public ObservableCollection<ITaxRouteAdapter> Routes { get { return _originalRoutes; } }

        /// <summary>
        /// False both when there is no connection and when the connection is individual. Route
        /// adapters receive this value when they are created.
        /// </summary>
        public bool IsJuridical { get { return _editableConnection != null && !_editableConnection.IsIndividual; } }

        public bool IsReadOnly { get; private set; }

        public bool IsRepresentative
        {
            get { return _editableCompany != null && _editableCompany.RepresentativeMode == RepresentativeModeEnum.Representative; }
        }

        public virtual bool ConnectionIsNeeded
        {
            get { return _connectionIsNeeded; }
            set { _connectionIsNeeded = value; RaisePropertyChanged(() => ConnectionIsNeeded); }
        }

        public bool IsCreateMode
        {
            get { return _isCreateMode; }
            set { _isCreateMode = value; RaisePropertyChanged(() => IsCreateMode); }
        }

        public virtual bool IsAllowEditGeneratedData { get; protected set; }

        /// <summary>
        /// Registration on the server is offered only by derived screens (self-registration).
        /// </summary>
        public virtual bool CanRegistrateOnServer { get { return false; } }

        /// <summary>
        /// True only when an observer was given and it reports changes.
        /// </summary>
        public virtual bool IsModified { get { return _changeObserver != null && _changeObserver.HasChanges; } }

        /// <summary>
        /// The setter writes straight into the connection, so it needs one and works only after
        /// Setup.
        /// </summary>
        public virtual string Email
        {
            get { return _editableConnection.With(c => c.Email); }
            set { _editableConnection.Email = value; RaisePropertyChanged(() => Email); }
        }

        public virtual string Order693Guid
        {
            get { return _editableConnection.With(c => c.Order693Guid); }
            set { _editableConnection.Order693Guid = value; RaisePropertyChanged(() => Order693Guid); }
        }

        public string OneWindowTaxCode
        {
            get { return _editableConnection.With(c => c.OneWindowTaxCode); }
            set { _editableConnection.OneWindowTaxCode = value; RaisePropertyChanged(() => OneWindowTaxCode); }
        }

        public bool ShowOneWindowTaxCode
        {
            get { return _showOneWindowTaxCode; }
            set { _showOneWindowTaxCode = value; RaisePropertyChanged(() => ShowOneWindowTaxCode); }
        }

        public bool IsCeo
        {
            get { return _editableConnection != null && _editableConnection.IsCeo; }
            set { _editableConnection.IsCeo = value; RaisePropertyChanged(() => IsCeo); }
        }

        public bool CanCustomSign
        {
            get { return _editableConnection != null && _editableConnection.CanCustomSign; }
            set { _editableConnection.CanCustomSign = value; RaisePropertyChanged(() => CanCustomSign); }
        }

        public bool ChangeProcurationAcordingRoute
        {
            get { return _editableConnection != null && _editableConnection.ChangeProcurationAcordingRoute; }
            set { _editableConnection.ChangeProcurationAcordingRoute = value; RaisePropertyChanged(() => ChangeProcurationAcordingRoute); }
        }

        public bool ChangeProcurationRepresentativeAcordingRoute
        {
            get { return _editableConnection != null && _editableConnection.ChangeProcurationRepresentativeAcordingRoute; }
            set { _editableConnection.ChangeProcurationRepresentativeAcordingRoute = value; RaisePropertyChanged(() => ChangeProcurationRepresentativeAcordingRoute); }
        }

        public bool UseProcurationForAllRoutes
        {
            get { return _editableConnection != null && _editableConnection.UseProcurationForAllRoutes; }
            set { _editableConnection.UseProcurationForAllRoutes = value; RaisePropertyChanged(() => UseProcurationForAllRoutes); }
        }

        /// <summary>
        /// True when any route holds power of attorney content of at least one byte. A null or
        /// zero-length stream counts as none.
        /// </summary>
        public bool IsProcurationInRoutes
        {
            get { return _editableConnection != null && _editableConnection.Routes.Any(r => r.ProcurationContent != null && r.ProcurationContent.Length > 0); }
        }

        public ICertificateBoxViewModel AccountantCertificateBox
        {
            get { return _accountantCertificateBox; }
            set { _accountantCertificateBox = value; RaisePropertyChanged(() => AccountantCertificateBox); }
        }

        public bool HasRoutesAdditionalError
        {
            get { return _hasRoutesAdditionalError; }
            set { _hasRoutesAdditionalError = value; RaisePropertyChanged(() => HasRoutesAdditionalError); }
        }

        public string RoutesAdditionalError
        {
            get { return _routesAdditionalError; }
            set { _routesAdditionalError = value; RaisePropertyChanged(() => RoutesAdditionalError); }
        }

        public string ProcurationEmptyError
        {
            get { return _procurationEmptyError; }
            set { _procurationEmptyError = value; RaisePropertyChanged(() => ProcurationEmptyError); }
        }

        public bool IsProcurationEmpty
        {
            get { return _isProcurationEmpty; }
            set { _isProcurationEmpty = value; RaisePropertyChanged(() => IsProcurationEmpty); }
        }

        public bool IsSuccessRegistration
        {
            get { return _isSuccessRegistration; }
            protected set { _isSuccessRegistration = value; RaisePropertyChanged(() => IsSuccessRegistration); }
        }

        public string StatusErrorText
        {
            get { return _statusErrorText; }
            protected set { _statusErrorText = value; RaisePropertyChanged(() => StatusErrorText); }
        }

        public bool IsShowRoutes
        {
            get { return _isShowRoutes; }
            set { _isShowRoutes = value; RaisePropertyChanged(() => IsShowRoutes); }
        }

        /// <summary>
        /// Raised with a fresh content host when the power of attorney form is opened.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Raised with the exception message when export to a file fails.
        /// </summary>
        public UserDialogRequest ErrorDialog { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ConfirmChangeTypeDialog { get; private set; }

        #endregion

        #region Setup

        /// <summary>
        /// Takes the company, loads its connection and routes (on import filled from the import
        /// activity), registers the observer and hands saving, registration and validation to the
        /// company card.
        /// </summary>
        public virtual void Setup(CompanyForEditLoadedEvent parameters)
        {
            _editableCompany = parameters.Company;
            _onMainKppChanged = parameters.OnMainKppChanged;
            IsReadOnly = parameters.IsReadOnly;
            IsAllowEditGeneratedData = parameters.IsAllowEditGeneratedData;
            // The box must exist before SetEditableConnection, which puts the stored certificate
            // or thumbprint into it.
            AccountantCertificateBox = _certBoxFactory.CreateCertificateBox();

            // The connection is loaded first because the import below adds routes to that same
            // connection.
            SetEditableConnection();
            // Import parameters are used only when the card marks this as an import and the
            // importer's activity is a tax connection import; otherwise nothing is imported.
            var importActivity = parameters.IsImport ? _connectionImporter.ImportActivity as ITaxConnectionImportActivity : null;
            if (importActivity != null)
            {
                SetParamsImport(importActivity.TaxConnectionParams);
            }

            // The route list is bound to the view, so it is filled on the UI thread.
            _runInUI(() =>
            {
                // Cleared first so the list holds only adapters for the connection just loaded.
                _originalRoutes.Clear();
                foreach (var route in _editableConnection.Routes)
                {
                    // Adapters are editable unless the screen is read-only. Each gets the main KPP
                    // callback and UnSetIsMain, so marking one as main clears the others.
                    _originalRoutes.Add(new TaxRouteAdapter(route, IsJuridical, !IsReadOnly, _onMainKppChanged, UnSetIsMain));
                }
            });
            // The one-window tax code field is shown only when the connection already has a code,
            // whether loaded or imported.
            ShowOneWindowTaxCode = !OneWindowTaxCode.IsNullEmpty();

            // Observer registration, event subscription, publishing the delegates and refreshing
            // the view come after loading and import, so they work on the final connection.
            GetObserver(parameters.ChangeObserver);
            SubscribeEvents();
            PublishEvents();
            UpdateView();
        }

        /// <summary>
        /// Loads the company's connection; without one a new connection is created and the screen
        /// goes into create mode with the connection switched off.
        /// </summary>
        protected virtual void SetEditableConnection()
        {
            // The query runs inside a unit-of-work scope. If several connections share the company
            // identifier, the first one is used.
            using (_uowService.GetScope())
            {
                _editableConnection = _dalFacade.Repositories.ConnectionRepository
                    .Query(new ConnectionQueryParam { CompanyIdentifier = _editableCompany.Identifier })
                    .FirstOrDefault();
                // With no stored connection the screen is in create mode: a new connection is
                // built for the company, and ConnectionIsNeeded stays false until a route is added
                // or an import fills it.
                IsCreateMode = _editableConnection == null;
                if (IsCreateMode)
                {
                    _editableConnection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(_editableCompany).Done();
                }
            }
            // Ties the connection to the company object being edited, for a loaded connection as
            // well as a new one.
            _editableConnection.Company = _editableCompany;
            ConnectionIsNeeded = !IsCreateMode;

            // A stored certificate takes precedence; the thumbprint is passed to the box only when
            // there is no certificate.
            if (_editableConnection.AccountantCertificate.IsNotNull())
            {
                AccountantCertificateBox.Certificate = _editableConnection.AccountantCertificate;
            }
            else
            {
                AccountantCertificateBox.CertificateThumbprint = _editableConnection.AccountantCertificateThumbprint;
            }
        }

        /// <summary>
        /// Fills the connection with the parameters the company import got from the server (the
        /// first route is the main one); an import that found none leaves the connection as loaded.
        /// </summary>
        protected void SetParamsImport(ZendatraConnectionParams connectionParams)
        {
            // Null parameters, or parameters with an error, change nothing, including
            // ConnectionIsNeeded.
            if (connectionParams == null || connectionParams.HasError)
            {
                return;
            }
            _editableConnection.Email = connectionParams.Email;
            _editableConnection.Order693Guid = connectionParams.Order693Guid;
            foreach (var route in connectionParams.Routes)
            {
                // Checked again for each route, so an imported route becomes main only when the
                // connection has no main route yet. Example: an empty connection and two imported
                // routes give main to the first and not the second; a loaded connection that
                // already has a main route gets no new main.
                var isMain = !_editableConnection.Routes.Any(r => r.IsMain);
                _editableConnection.AddRoute(route.Kpp, route.TaxCode).IsMain = isMain;
            }
            // An import switches the connection on even when its route list is empty.
            ConnectionIsNeeded = true;
        }

        /// <summary>
        /// Gives the observer the properties whose changes make the card modified; without an
        /// observer nothing is registered.
        /// </summary>
        protected virtual void GetObserver(PropertyChangeObserver changeObserver)
        {
            _changeObserver = changeObserver;
            if (_changeObserver == null)
            {
                return;
            }
            _changeObserver.Create(() => ConnectionIsNeeded);
            _changeObserver.Create(() => Email);
            _changeObserver.Create(() => AccountantCertificateBox);
            _changeObserver.Create(() => IsCeo);
            _changeObserver.Create(() => Routes);
            _changeObserver.Create(() => OneWindowTaxCode);
            _changeObserver.Create(() => CanCustomSign);
        }

        protected virtual void SubscribeEvents()
        {
            // The list is passed with the subscription so that closing the company can later undo
            // it through UnSubscribeEvents.
            _eventAggregator.GetEvent<CompanyClosedEvent>().Subscribe(x => UnSubscribeEvents(), _unSubscriptionActions);
        }

        protected void UnSubscribeEvents()
        {
            // The list is run and then cleared, so a second close finds nothing left to undo.
            _unSubscriptionActions.Foreach(unSubscribe => unSubscribe());
            _unSubscriptionActions.Clear();
        }

        protected virtual void PublishEvents()
        {
            // Gives the company card the tax module's save, registration and validation delegates.
            // Validation started by the card always includes the e-mail check.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(new SetModuleEditingCompanyActionEvent
            {
                ModuleType = ModuleType.Tax,
                SaveAction = RunConnectionSave,
                RegistrationAction = OnRegistrationStart,
                Validation = () => Validate(true)
            });
        }

        #endregion

        #region Commands

        protected virtual void ConfigureCommands()
        {
            // Read-only mode turns off both add and remove through their CanExecute checks; remove
            // also needs an adapter.
            _commands[COMMAND_REMOVE_ROUTE] = new AutoCanExecuteCommandWrapper(new DelegateCommand<ITaxRouteAdapter>(HandleRemoveRoute, CanHandleRemoveRoute));
            _commands[COMMAND_ADD_ROUTE] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleAddRoute, CanHandleAddRoute));
            _commands[COMMAND_EDIT_PROCURATION] = new DelegateCommand(HandleEditProcuration);
            // Export depends on procuration content, so the command is kept in a field and
            // refreshed explicitly.
            _exportCommand = new DelegateCommand(OnExportToFile, CanExportToFile);
            _commands[COMMAND_EXPORT_PROCURATION] = _exportCommand;
            _commands[COMMAND_UPDATE_STATUS] = new DelegateCommand(UpdateStatus);
        }

        protected void HandleAddRoute()
        {
            // The route is added to the connection first and then wrapped, so both lists grow
            // together.
            var route = _editableConnection.AddRoute(string.Empty, string.Empty);
            var adapter = new TaxRouteAdapter(route, IsJuridical, true, _onMainKppChanged, UnSetIsMain);
            // The first route of a connection is its main one.
            adapter.IsMain = !_originalRoutes.Any();
            _originalRoutes.Add(adapter);
            // Adding a route switches the connection on, so even a connection in create mode will
            // be saved.
            ConnectionIsNeeded = true;
        }

        protected bool CanHandleAddRoute()
        {
            return !IsReadOnly;
        }

        protected void HandleRemoveRoute(ITaxRouteAdapter adapter)
        {
            // Removed from both the connection and the adapter list. The connection stays switched
            // on even when no routes remain.
            _editableConnection.RemoveRoute(adapter.AdaptedItem);
            _originalRoutes.Remove(adapter);
            // When the main route is removed and others remain, the first remaining route becomes
            // main. Example: A (main), B, C; removing A makes B main.
            if (adapter.IsMain && _originalRoutes.Any())
            {
                _originalRoutes.First().IsMain = true;
            }
        }

        protected bool CanHandleRemoveRoute(ITaxRouteAdapter adapter)
        {
            return adapter != null && !IsReadOnly;
        }

        /// <summary>
        /// Only one route is main: making one main takes the flag from the others.
        /// </summary>
        protected void UnSetIsMain(ITaxRouteAdapter mainRoute)
        {
            // ReferenceEquals leaves the flag on the given adapter itself, and only routes that
            // are currently main are changed.
            foreach (var route in _originalRoutes.Where(r => !ReferenceEquals(r, mainRoute) && r.IsMain))
            {
                route.IsMain = false;
            }
        }

        /// <summary>
        /// Opens the power of attorney form in a dialog host.
        /// </summary>
        protected void HandleEditProcuration()
        {
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RegisterViewWithRegion(host.RegionName, typeof(ProcurationView));
            // Export depends on the connection's procuration content, so its availability is
            // checked again after the form is opened.
            _exportCommand.RaiseCanExecuteChanged();
        }

        protected bool CanExportToFile()
        {
            return _editableConnection != null && _editableConnection.ProcurationContent != null && _editableConnection.ProcurationContent.Length > 0;
        }

        /// <summary>
        /// Writes the connection's power of attorney to a file the user chooses.
        /// </summary>
        protected void OnExportToFile()
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { Filter = "XML|*.xml", DefaultExt = ".xml" };
            // ShowDialog returns a nullable bool; a cancel and a null result both end the export
            // without writing.
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            try
            {
                var content = _editableConnection.ProcurationContent;
                // The stream is rewound before copying and again after, so later readers of
                // ProcurationContent start at its beginning.
                content.Position = 0;
                using (var file = File.Create(dialog.FileName))
                {
                    content.CopyTo(file);
                }
                content.Position = 0;
            }
            catch (Exception ex)
            {
                // Any failure, including file access, is logged with its full message and shown in
                // the error dialog.
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                ErrorDialog.Raise(ex.Message);
            }
        }

        /// <summary>
        /// Looks the connection up on the server by its abonent identifier: found, it is registered
        /// and takes the server's e-mail; otherwise the reason goes to StatusErrorText.
        /// </summary>
        protected void UpdateStatus()
        {
            try
            {
                // Four outcomes set ConnectionRegistered and StatusErrorText: no identifier, no
                // abonent found, several found, or exactly one found. Only the last counts as
                // registered.
                if (Order693Guid.IsNullEmpty())
                {
                    _editableConnection.ConnectionRegistered = false;
                    StatusErrorText = "Не указан идентификатор абонента";
                }
                else
                {
                    using (var service = _wcfFactory.CreateInfoServiceProxy())
                    {
                        // A missing abonent list and an empty one both mean the abonent was not
                        // found.
                        var abonents = service.Proxy.SearchTaxAbonent(Order693Guid).With(r => r.Abonents);
                        if (abonents == null || abonents.Length == 0)
                        {
                            _editableConnection.ConnectionRegistered = false;
                            StatusErrorText = "Абонент не найден на сервере";
                        }
                        else if (abonents.Length > 1)
                        {
                            _editableConnection.ConnectionRegistered = false;
                            StatusErrorText = "На сервере найдено несколько абонентов";
                        }
                        else
                        {
                            _editableConnection.ConnectionRegistered = true;
                            // The server's e-mail replaces the current one only when it is
                            // non-empty. It goes through the property, so the view is notified.
                            if (!abonents[0].Email.IsNullEmpty())
                            {
                                Email = abonents[0].Email;
                            }
                            // Success clears the status text, so the message stored on the
                            // connection becomes empty.
                            StatusErrorText = string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure of the service call leaves the connection unregistered, with the
                // exception message as its status.
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                _editableConnection.ConnectionRegistered = false;
                StatusErrorText = ex.Message;
            }
            // Runs after every outcome: the status text is stored on the connection, and
            // IsSuccessRegistration mirrors its registration flag.
            _editableConnection.AdditionalRegistrationMessage = StatusErrorText;
            IsSuccessRegistration = _editableConnection.ConnectionRegistered;
        }

        /// <summary>
        /// Registration action of the company card: null when no connection is needed or the
        /// screen offers no registration; otherwise whether the connection is registered.
        /// </summary>
        protected bool? OnRegistrationStart()
        {
            // CanRegistrateOnServer is false in this class, so the card always gets null here and
            // no server call is made.
            if (!ConnectionIsNeeded || !CanRegistrateOnServer)
            {
                return null;
            }
            // The card gets the result of the check just made: true only when exactly one abonent
            // was found.
            UpdateStatus();
            return IsSuccessRegistration;
        }

        #endregion

        #region Validation and saving

        /// <summary>
        /// Checks the routes and the connection; null when no connection is needed.
        /// </summary>
        protected virtual bool? Validate(bool checkEmail = false)
        {
            // Null tells the card there is nothing to validate; save then writes no connection
            // either.
            if (!ConnectionIsNeeded)
            {
                return null;
            }
            bool isRoutesValid = true;
            // Every route is validated and refreshed even after one fails, so all route errors
            // show at once. Each error is stored by key in that adapter's own Errorinfo.
            foreach (var route in _originalRoutes)
            {
                var results = route.Validate();
                if (!results.IsValid)
                {
                    isRoutesValid = false;
                    foreach (var result in results)
                    {
                        route.Errorinfo[result.Key] = result.Message;
                    }
                }
                route.RaiseChanged();
            }

            // Connection-level validation first clears the screen's errors store and then fills
            // it.
            var valResults = Validate(_editableConnection);
            // Without the e-mail check, the e-mail error on the screen is cleared and results
            // tagged for e-mail are dropped from the outcome.
            if (!checkEmail)
            {
                _errorsInfo[() => Email] = string.Empty;
                valResults = valResults.FindAll(TagFilter.Ignore, "Электронная почта");
            }

            // Errors reported on the connection's route list as a whole are shown in a separate
            // banner, using only the first message.
            var routeErrors = valResults.GetValidationResultsFor(() => _editableConnection.Routes);
            HasRoutesAdditionalError = routeErrors.Any();
            RoutesAdditionalError = HasRoutesAdditionalError ? routeErrors.First().Message : string.Empty;

            // Valid only when the connection results pass and every route passes.
            return valResults.IsValid && isRoutesValid;
        }

        /// <summary>
        /// Validates the object and shows its errors on the screen.
        /// </summary>
        protected virtual ValidationResults Validate<T>(T obj, bool errorsClear = true)
        {
            // By default the whole errors store is cleared first, so errors from an earlier check
            // do not remain.
            if (errorsClear) ErrorsClear(obj);

            var valResults = Microsoft.Practices.EnterpriseLibrary.Validation.Validation.Validate(obj);
            foreach (var error in valResults)
            {
                // Each error is stored under its key, and a change is raised for that key so bound
                // fields show it.
                _errorsInfo[error.Key] = error.Message;
                RaisePropertyChanged(error.Key);
            }
            return valResults;
        }

        protected void ErrorsClear(object obj)
        {
            _errorsInfo.Clear();
        }

        /// <summary>
        /// Saves the connection with the accountant certificate; without need of a connection a
        /// saved one is deleted.
        /// </summary>
        protected virtual void RunConnectionSave()
        {
            // There are three cases in one scope. If a connection is needed, company and
            // certificate data are copied onto it and it is saved. If it is not needed but was
            // stored, it is deleted. If it is not needed and the screen is in create mode, nothing
            // is written. The scope is committed in all three cases.
            using (var scope = _uowService.GetScope())
            {
                var repository = _dalFacade.Repositories.ConnectionRepository;
                if (ConnectionIsNeeded)
                {
                    _editableConnection.Company = _editableCompany;
                    // Both the certificate and the thumbprint are copied from the box, replacing
                    // what the connection held.
                    _editableConnection.AccountantCertificate = AccountantCertificateBox.With(b => b.Certificate);
                    _editableConnection.AccountantCertificateThumbprint = AccountantCertificateBox.With(b => b.CertificateThumbprint);
                    repository.Save(_editableConnection);
                }
                else if (!IsCreateMode)
                {
                    repository.Delete(_editableConnection);
                }
                scope.Commit();
            }
        }

        protected void UpdateView()
        {
            // Clears old errors and re-announces the bound properties after loading; the export
            // command's availability is refreshed as well.
            _errorsInfo.Clear();
            RaisePropertyChanged(() => ConnectionIsNeeded);
            RaisePropertyChanged(() => IsCreateMode);
            RaisePropertyChanged(() => IsReadOnly);
            RaisePropertyChanged(() => IsJuridical);
            RaisePropertyChanged(() => Routes);
            RaisePropertyChanged(() => Email);
            RaisePropertyChanged(() => IsCeo);
            RaisePropertyChanged(() => OneWindowTaxCode);
            RaisePropertyChanged(() => CanRegistrateOnServer);
            if (_exportCommand != null)
            {
                _exportCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion
    }
}
