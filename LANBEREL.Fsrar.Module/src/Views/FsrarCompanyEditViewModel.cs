/*
 * Edits how one company is connected to the FSRAR service. When the view model is built, it loads
 * the license-type dictionary and registers four commands. Setup then loads the company's stored
 * connections, or creates a new unsaved one if none exist. It wraps each connection, its licenses
 * and its activity areas in adapters for binding and registers their fields with the shared change
 * observer. Finally it publishes save and validate callbacks that the host runs later. The
 * commands, validation and save all work on the same adapter list, so Setup must run before any of
 * them has data to act on.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.DictionaryRepository;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.UI;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
// ReSharper disable PartialTypeWithSinglePart
#endregion

namespace LANBEREL.Fsrar.Module.Views {
    /// <summary>
    /// Виде-модель для добавления и редактирования информации по подключению организации/ПБЮЛ к сервису.
    /// </summary>
    internal class FsrarCompanyEditViewModel : WithCommandsViewModel, IFsrarCompanyEditViewModel {
        #region Fields

        /// <summary>
        /// Company being edited, set by Setup; null until then, which keeps both add commands
        /// disabled and IsOrganization false.
        /// </summary>
        protected ICompany _editedCompany;

        /// <summary>
        /// Adapters for the company's connections: either those loaded from the repository or a
        /// single newly created one.
        /// </summary>
        protected IList<IFsrarConnectionAdapter> _connectionsAdapters;
        /// <summary>
        /// True when the connection must be validated and saved. Edit mode starts it as true;
        /// create mode starts it as false and lets the user switch it.
        /// </summary>
        protected bool _connectionIsNeeded;
        /// <summary>
        /// True when no stored connection was found for the company and a new one was created in
        /// memory.
        /// </summary>
        protected bool _isCreateMode;

        /// <summary>
        /// License types read from the "LicenseType" dictionary, with keys as two-digit strings;
        /// license adapters look up their type here by key.
        /// </summary>
        protected IEnumerable<DictionaryAdapter> _licenseTypes;

        #region Servoces & etc
        protected IFsrarDalFacade _dalFacade;
        protected IFsrarUoWService _uowService;
        protected IEventAggregator _eventAggregator;
        protected IRegionManager _regionManager;
        protected IHostContentFactory _hostFactory;
        protected IViewModelErrorsInfo _errorsInfo;
        protected PropertyChangeObserver _changeObserver;
        protected IApplicationState _appState;
        protected IAddressBoxViewModelFactory _addressBoxFactory;
        #endregion

        protected bool _isBusy;

        /// <summary>
        /// Undo actions gathered by event subscriptions; UnSubscribeEvents runs them all and then
        /// empties the list.
        /// </summary>
        protected IList<Action> _unSubscriptionActions = new List<Action>();

        #endregion

        #region Properties
        // ReSharper disable UnusedAutoPropertyAccessor.Local

        public bool IsBusy {
            get { return _isBusy; }
            set {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }
        public bool IsReadOnly { get; private set; }

        public IEnumerable<IFsrarConnectionAdapter> ConnectionsAdapters {
            get { return _connectionsAdapters; }
            protected set {
                // The incoming sequence is copied into a list, so later changes to the source do
                // not reach the view model.
                _connectionsAdapters = value.ToList();
                RaisePropertyChanged(() => ConnectionsAdapters);
            }
        }
        public bool ConnectionIsNeeded {
            get { return _connectionIsNeeded; }
            set {
                // Outside create mode the assignment is ignored, so an existing connection stays
                // required whatever the view sends.
                if (_isCreateMode) {
                    _connectionIsNeeded = value;
                    RaisePropertyChanged(() => ConnectionIsNeeded);
                }
            }
        }
        public bool IsCreateMode {
            get { return _isCreateMode; }
            protected set {
                _isCreateMode = value;
                RaisePropertyChanged(() => IsCreateMode);
            }
        }
        public IEnumerable<DictionaryAdapter> LicenseTypes {
            get { return _licenseTypes; }
        }

        // ReSharper restore UnusedAutoPropertyAccessor.Local
        #region Interactionns properties
        public UserDialogRequest ErrorDialog { get; private set; }
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public UserDialogRequest InfoDialog { get; private set; }
        
        #endregion
        #region Derived properties
        public bool IsOrganization {
            get {
                // Before Setup there is no company, so the answer is false.
                if (_editedCompany == null) return false;
                return _editedCompany.TaxpayerType == TaxpayerTypeEnum.Organization;
            }
        }
        #endregion

        #endregion
        #region Constructors

        /// <summary>
        /// Only stores the services, creates the dialog requests and builds the dictionary and
        /// commands; no company data is loaded until Setup is called.
        /// </summary>
        public FsrarCompanyEditViewModel(IEventAggregator eventAggregator,
                                          IFsrarUoWService uowService,
                                          IFsrarDalFacade dalFacade,
                                          IViewModelErrorsInfo errorsInfo,
                                          IRegionManager regionManager,
                                          IHostContentFactory hostFactory,
                                          IApplicationState appState, 
                                          IAddressBoxViewModelFactory addressBoxFactory) {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _errorsInfo = errorsInfo;
            _appState = appState;
            _addressBoxFactory = addressBoxFactory;

            ErrorDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            SetupViewModel();
        }

        #endregion
        #region Interaction Requests Methods

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback) {
            // Navigation away from this view is always allowed, with no confirmation step.
            continuationCallback(true);
        }
        public bool IsNavigationTarget(NavigationContext navigationContext) {
            // Returning false makes Prism create a fresh instance for each navigation instead of
            // reusing this one.
            return false;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext) {}
        public void OnNavigatedTo(NavigationContext navigationContext) {}
        /// <summary>
        /// False tells Prism to remove the view from its region once it is deactivated.
        /// </summary>
        public bool KeepAlive { get { return false; } }

        #endregion
        #region Methods

        /// <summary>
        ///     Принимает данные и подготавливает представление
        /// </summary>
        public void Setup(CompanyForEditLoadedEvent parameters) {
            // Setup runs synchronously, so IsBusy goes back to false only if every step returns
            // without throwing.
            IsBusy = true;
            _editedCompany = parameters.Company;
            // Must come before GetObserver, which walks the adapters this call builds.
            SetEditableConnection();
            IsReadOnly = parameters.IsReadOnly;
            RaisePropertyChanged(() => IsReadOnly);
            GetObserver(parameters.ChangeObserver);
            SubscribeEvents();
            // Published last, so the save and validate callbacks act on the connections loaded
            // above.
            PublishEvents();
            IsBusy = false;
        }

        #region Commands

        /// <summary>
        /// Each command gets its own can-execute check. The add commands take a connection adapter;
        /// the remove commands take the license or activity-area adapter to drop.
        /// </summary>
        private void ConfigureCommands() {
            Commands["AddLicense"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand<IFsrarConnectionAdapter>(AddLicenseHandler,
                                                                                              CanAddLicense));
            Commands["RemoveLicense"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand<IFsrarLicenseAdapter>(RemoveLicenseHandler,
                                                                                           CanRemoveLicense));
            Commands["AddActivityArea"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand<IFsrarConnectionAdapter>(AddActivityAreaHandler,
                                                                                              CanAddActivityArea));
            Commands["RemoveActivityArea"] =
                new AutoCanExecuteCommandWrapper(new DelegateCommand<IFsrarActivityAreaAdapter>(RemoveActivityAreaHandler,
                                                                                                CanRemoveActivityArea));
        }

        #region License Commands

        private bool CanAddLicense(IFsrarConnectionAdapter connectionAdapter) {
            return (_editedCompany != null) && (connectionAdapter != null);
        }
        private void AddLicenseHandler(IFsrarConnectionAdapter connectionAdapter) {
            // Adds a blank license to the connection entity and then wraps it. The entity and the
            // adapter list change together, so save and validation both see the new license.
            ILicense li = connectionAdapter.AdaptedItem.AddLicense(null, null, null);
            connectionAdapter.LicensesAdapters =
                connectionAdapter.LicensesAdapters.Union(new FsrarLicenseAdapter(li, connectionAdapter.AdaptedItem.Identifier, k => _licenseTypes.First(a => a.Key == k)));
            
        }
        private bool CanRemoveLicense(IFsrarLicenseAdapter licenseAdapter) {
            return (licenseAdapter != null);
        }
        private void RemoveLicenseHandler(IFsrarLicenseAdapter licenseAdapter) {
            // Finds the owning connection through the identifier stored in the license adapter.
            // First throws if no loaded connection has that identifier.
            IFsrarConnectionAdapter connectionAdapter = ConnectionsAdapters.First(c => c.AdaptedItem.Identifier == licenseAdapter.RelatedConnectionIdentifier);
            connectionAdapter.AdaptedItem.RemoveLicense(licenseAdapter.AdaptedItem);
            // The entity and the adapter list are both updated, so the removed license is neither
            // saved nor validated.
            connectionAdapter.LicensesAdapters = connectionAdapter.LicensesAdapters.Except(licenseAdapter);
        }
        #endregion
        #region ActivityArea Commands

        private bool CanAddActivityArea(IFsrarConnectionAdapter connectionAdapter) {
            return (_editedCompany != null) && (connectionAdapter != null);
        }
        private void AddActivityAreaHandler(IFsrarConnectionAdapter connectionAdapter) {
            // Like AddLicenseHandler: the blank area goes into the entity, and an adapter is added
            // that builds its address box through GetAddressBox.
            IActivityArea a = connectionAdapter.AdaptedItem.AddActivityArea(null, null);
            connectionAdapter.ActivityAreasAdapters =
                connectionAdapter.ActivityAreasAdapters.Union(new FsrarActivityAreaAdapter(a, connectionAdapter.AdaptedItem.Identifier,
                    (code, listener) => GetAddressBox(code, listener)));
        }
        private bool CanRemoveActivityArea(IFsrarActivityAreaAdapter activityAreaAdapter) {
            return (activityAreaAdapter != null);
        }
        private void RemoveActivityAreaHandler(IFsrarActivityAreaAdapter activityAreaAdapter) {
            // Looks up the parent connection by identifier in the same way as
            // RemoveLicenseHandler, and fails the same way if none matches.
            IFsrarConnectionAdapter connectionAdapter = ConnectionsAdapters.First(c => c.AdaptedItem.Identifier == activityAreaAdapter.RelatedConnectionIdentifier);
            connectionAdapter.AdaptedItem.RemoveActivityArea(activityAreaAdapter.AdaptedItem);
            connectionAdapter.ActivityAreasAdapters = connectionAdapter.ActivityAreasAdapters.Except(activityAreaAdapter);
        }
        #endregion
        #endregion

        #region Data access and initializations

        private void SetupViewModel() {
            // Integer keys are formatted with two digits, so key 5 becomes "05". License adapters
            // compare against these strings.
            _licenseTypes = new DictionaryReader().GetRecords("LicenseType").Select(t =>
                new DictionaryAdapter(t.Key.ToString("D2"), t.Label)).ToList();

            ConfigureCommands();
        }
        private void PublishEvents() {
            // Hands the host a save action and a validation function for the FSRAR module. This
            // view model does not call either of them itself.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(new SetModuleEditingCompanyActionEvent {
                ModuleType = ModuleType.Fsrar,
                SaveAction = RunConnectionSave,
                Validation = Validate
            });
        }
        private void SubscribeEvents() {
            // The unsubscription list is passed with the subscription so that closing the company
            // can remove this handler again.
            _eventAggregator.GetEvent<CompanyClosedEvent>().Subscribe(x => UnSubscribeEvents(), _unSubscriptionActions);
        }
        /// <summary>
        /// Отписка от событий, на которые подписалась Д.М.
        /// </summary>
        protected virtual void UnSubscribeEvents() {
            _unSubscriptionActions.Foreach(UnsubAction => UnsubAction());
            // Clearing the list means a second close event finds nothing left to undo.
            _unSubscriptionActions.Clear();
        }

        /// <summary>
        /// Stores the shared observer and registers every license and activity-area field on the
        /// adapters that exist now. Adapters added later through the commands are not registered
        /// here.
        /// </summary>
        private void GetObserver(PropertyChangeObserver changeObserver) {
            _changeObserver = changeObserver;
            foreach (IFsrarConnectionAdapter connection in ConnectionsAdapters) {
                foreach (IFsrarLicenseAdapter license in connection.LicensesAdapters) {
                    _changeObserver.Create(() => license.ExpireDate);
                    _changeObserver.Create(() => license.IssueDate);
                    _changeObserver.Create(() => license.IssuingDepartment);
                    _changeObserver.Create(() => license.SerialNumber);
                    _changeObserver.Create(() => license.Series);
                    _changeObserver.Create(() => license.Type);
                }
                foreach (IFsrarActivityAreaAdapter activityArea in connection.ActivityAreasAdapters) {
                    _changeObserver.Create(() => activityArea.Address);  
                    _changeObserver.Create(() => activityArea.Kpp);
                    _changeObserver.Create(() => activityArea.Name);
                }
            }
        }
        private void SetEditableConnection() {
            IsCreateMode = false;
            // Written to the field directly: IsCreateMode was just set to false, so the property
            // setter would ignore the value.
            _connectionIsNeeded = true;

            // The query and any new-entity creation run inside one unit-of-work scope. The scope
            // is not committed, so a newly created connection is not saved here.
            using (_uowService.GetScope()) {
                IEnumerable<IConnection> editableConnections =
                    _dalFacade.Repositories.ConnectionRepository.Query(new FsrarConnectionQueryParam() { CompanyIdentifier = _editedCompany.Identifier }).ToList();

                // If the company has no stored connection, a new one is built for it and create
                // mode is turned on, with the connection not required by default.
                if (!editableConnections.Any()) {
                    IsCreateMode = true;
                    _connectionIsNeeded = false;
                    editableConnections = new List<IConnection> { _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(_editedCompany).Done() };
                }

                // Makes sure the first connection has at least one activity area, adding one with
                // empty name and KPP if it had none.
                if (! editableConnections.First().ActivityAreas.Any())
                    editableConnections.First().AddActivityArea(string.Empty, string.Empty);

                // Each connection gets an adapter whose license and activity-area adapters carry
                // the connection identifier, which the remove handlers later use to find their
                // parent.
                ConnectionsAdapters = editableConnections.Select(c => {
                    IFsrarConnectionAdapter connectionAdapter = new FsrarConnectionAdapter(c);
                    connectionAdapter.LicensesAdapters = c.Licenses.Select(l =>
                        new FsrarLicenseAdapter(l, c.Identifier, k => _licenseTypes.First(a => a.Key == k))).Cast<IFsrarLicenseAdapter>().ToList();
                    connectionAdapter.ActivityAreasAdapters = c.ActivityAreas.Select(l =>
                        new FsrarActivityAreaAdapter(l, c.Identifier, (code, listener) => GetAddressBox(code, listener))).Cast<IFsrarActivityAreaAdapter>().ToList();
                    return connectionAdapter;
                }).ToList();
                
            }
            // Needed because the flag was changed through the field, so no change notification was
            // raised.
            RaisePropertyChanged(() => ConnectionIsNeeded);
            UpdateView();
        }

        /// <summary>
        /// Clears stored errors for the view model and for the license adapters, then refreshes the
        /// bound lists and the organization flag.
        /// </summary>
        private void UpdateView() {
            _errorsInfo.Clear();
            ClearConnectionErrorInfo();
            RaisePropertyChanged(() => ConnectionsAdapters);
            RaisePropertyChanged(() => IsOrganization);

        }
        #endregion

        #region Validation & Save

        /// <summary>
        /// Does nothing unless a connection is needed. Otherwise all connections are saved in one
        /// scope and committed once, so if any Save throws, nothing is committed.
        /// </summary>
        private void RunConnectionSave() {
            if (ConnectionIsNeeded) {
                using (IUnitOfWorkScope scope = _uowService.GetScope()) {
                    foreach (IConnection connection in ConnectionsAdapters.Select(a => a.AdaptedItem)) {
                        _dalFacade.Repositories.ConnectionRepository.Save(connection);
                    }
                    scope.Commit();
                }
            }
        }

        /// <summary>
        /// Returns null when no connection is needed, true when everything passes, and false after
        /// writing the first message for each failing field into its adapter's indexer.
        /// </summary>
        private bool? Validate() {
            // если подключение не нужно - то валидации нет
            if (ConnectionIsNeeded) {
                // Set to true on the first error found and never reset. It spans every connection
                // and area, so a failure in an earlier license or area turns off the address
                // checks for all later areas.
                bool result = false;
                // валидируем ВСЕ лицензии и виды деятельности
                foreach (IFsrarConnectionAdapter connectionsAdapter in ConnectionsAdapters) {
                    foreach (IFsrarLicenseAdapter licenseAdapter in connectionsAdapter.LicensesAdapters) {
                        ILicense license = licenseAdapter.AdaptedItem;
                        // Validates the underlying license entity. The messages are then mapped
                        // back to the adapter properties the view binds to, with TypeCode reported
                        // on Type.
                        ValidationResults valRes = Validation.Validate(license);
                        if (!valRes.IsValid) {
                            var departmentValidations = valRes.GetValidationResultsFor(() => license.IssuingDepartment);
                            var numberValidations = valRes.GetValidationResultsFor(() => license.SerialNumber);
                            var seriesValidations = valRes.GetValidationResultsFor(() => license.Series);
                            var typeValidations = valRes.GetValidationResultsFor(() => license.TypeCode);
                            if (departmentValidations.Any()) licenseAdapter[() => licenseAdapter.IssuingDepartment] = departmentValidations.FirstOrDefault().Message;
                            if (numberValidations.Any()) licenseAdapter[() => licenseAdapter.SerialNumber] = numberValidations.FirstOrDefault().Message;
                            if (seriesValidations.Any()) licenseAdapter[() => licenseAdapter.Series] = seriesValidations.FirstOrDefault().Message;
                            if (typeValidations.Any()) licenseAdapter[() => licenseAdapter.Type] = typeValidations.FirstOrDefault().Message;
                            result = true;
                        }
                    }
                    foreach (IFsrarActivityAreaAdapter activityAreaAdapter in connectionsAdapter.ActivityAreasAdapters) {
                        IActivityArea activityArea = activityAreaAdapter.AdaptedItem;
                        // Only KPP and Name messages are copied back to the adapter. A failure on
                        // any other member still counts as an error but shows no field message.
                        ValidationResults valRes = Validation.Validate(activityArea);
                        if (!valRes.IsValid) {
                            var kppValidations = valRes.GetValidationResultsFor(() => activityArea.Kpp);
                            var nameValidations = valRes.GetValidationResultsFor(() => activityArea.Name);
                            if (kppValidations.Any()) activityAreaAdapter[() => activityAreaAdapter.Kpp] = kppValidations.FirstOrDefault().Message;
                            if (nameValidations.Any()) activityAreaAdapter[() => activityAreaAdapter.Name] = nameValidations.FirstOrDefault().Message;
                            result = true;
                        }
                        // проверяем адрес, только если до сих пор не возникло ошибок валидации
                        if (!result && activityArea.Address != null) {
                            // The address is first validated with the validators for the base
                            // address interface. For example, two areas where the first has a bad
                            // KPP give result true, so the second area's address is never checked.
                            ValidationResults fiasValidation = Validation.Validate<LANBEREL.Repository.DAL.Entities.IBaseAddress>(activityArea.Address);
                            if (!fiasValidation.IsValid) {
                                activityAreaAdapter[() => activityAreaAdapter.Address] = fiasValidation.First().Message;
                                result = true;
                            }
                            // проверяем на ошибки в FSRAR адресе только в случае если не было ошибок в адресе
                            // для возможности вывода только одного сообщения
                            if (!result) {
                                // This second pass validates the address with the validators for
                                // its own type, and only runs if the base checks passed. The
                                // Address field therefore shows at most one message.
                                var addressValidation = Validation.Validate(activityArea.Address);
                                if (!addressValidation.IsValid) {
                                    activityAreaAdapter[() => activityAreaAdapter.Address] = addressValidation.First().Message;
                                    result = true;
                                }
                            }
                        }
                    }
                }
                return !result;
            }
            return null;
        }
        #endregion

        #region UpdateView

        /// <summary>
        /// Only license adapters are cleared here; activity-area adapters keep whatever error
        /// messages they already hold.
        /// </summary>
        private void ClearConnectionErrorInfo() {
            foreach (IFsrarConnectionAdapter c in ConnectionsAdapters) {
                foreach (IFsrarLicenseAdapter l in c.LicensesAdapters) {
                    l.Clear();
                }
            }
        }
        /// <summary>
        /// Clears the stored error for one property and raises its change notification, so bindings
        /// ask IDataErrorInfo again and get the cleared state.
        /// </summary>
        private void ClearErrorFor(Expression<Func<object>> expression) {
            _errorsInfo.ClearDataFor(expression);
            RaisePropertyChanged(expression);
        }

        #endregion

        #region For complex controls

        /// <summary>
        /// Used by every activity-area adapter, so all address boxes come from the same injected
        /// factory with the given country code and listener.
        /// </summary>
        private IAddressBoxViewModel GetAddressBox(uint countryCode, IWeakEventListener listener) {
            return _addressBoxFactory.CreateAddressBox(countryCode, listener);
        }

        #endregion

        #endregion

        #region Implementation of IDataErrorInfo

        /// <summary>
        /// Error reporting for the view model's own properties comes from _errorsInfo; per-field
        /// errors for licenses and areas live on their adapters.
        /// </summary>
        string IDataErrorInfo.Error { get { return _errorsInfo.Error; } }

        /// <summary>
        /// Looks up the error for the named property in _errorsInfo, which UpdateView empties each
        /// time the connections are reloaded.
        /// </summary>
        string IDataErrorInfo.this[string columnName] { get { return _errorsInfo[columnName]; } }

        #endregion
    }
}
