/*
 * Edits the PFR connections of one company inside the company card and saves them together with
 * the company. Setup takes the company from CompanyForEditLoadedEvent and fills
 * _originalConnectionAdapters from the repository or from import parameters. It then hooks the
 * shared change observer and publishes RunConnectionSave and Validate to the card through
 * SetModuleEditingCompanyActionEvent. Removed stored connections wait in _connectionsToRemove
 * until RunConnectionSave deletes them in the same unit of work that saves the rest. UpdateStatus
 * asks the PFR info service about each registration number, and OnRegistrationStart turns the
 * answers into StatusErrorText.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.Synchronization;
using LANBEREL.Pfr.LogicLayer.Utility;
using LANBEREL.Pfr.Repository.CommonTypes;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Информация об организации в ПФР: подключения (рег. номер, органы ПФР, e-mail) компании,
    /// их проверка и сохранение вместе с компанией.
    /// </summary>
    public class PfrCompanyEditViewModel : WithCommandsViewModel, IPfrCompanyEditViewModel
    {
        #region Поля

        protected readonly IEventAggregator _eventAggregator;
        protected readonly IPfrUoWService _uowService;
        protected readonly IPfrDalFacade _dalFacade;
        protected readonly IApplicationState _appState;
        protected readonly IViewModelErrorsInfo _errorsInfo;
        protected readonly IRegionManager _regionManager;
        protected readonly IHostContentFactory _hostFactory;
        protected readonly IPfrDepCodeFactory _pfrDepCodeFactory;
        protected readonly IPfrRegNumberFactory _pfrRegNumberFactory;
        protected readonly ICertificateBoxFactory _certBoxFactory;
        protected readonly IPfrSettingsService _settingsService;
        protected readonly ICertStoreDialogFactory _certDlgFactory;
        protected readonly IPfrConnectionImporter _connectionImporter;
        protected readonly IPfrActivitiesSet _activitiesSet;
        protected readonly IVariableResources _variableResources;
        protected readonly IPfrSyncService _pfrSyncService;
        protected readonly IWcfFactory _wcfFactory;
        protected readonly ILoggerFacade _logger;
        protected readonly IPfrDepartmentDialogFactory _departmentDialogFactory;
        protected readonly IApplicationSettingsService _appSettings;
        protected readonly IDispatcherService _dispatcherService;
        protected readonly IPfrDepartmentUpdater _departmentUpdater;

        /// <summary>
        /// The company passed to Setup. Every new connection is built for it, and every kept
        /// connection is reassigned to it in RunConnectionSave.
        /// </summary>
        protected ICompany _editableCompany;
        /// <summary>
        /// The single list of adapters, exposed as-is through ConnectionAdapters, so the bound view
        /// sees every Add and Remove. The load paths change it only through the dispatcher.
        /// </summary>
        protected readonly ObservableCollection<IConnectionAdapter> _originalConnectionAdapters = new ObservableCollection<IConnectionAdapter>();
        /// <summary>
        /// Stored connections that were removed in the form. Nothing is deleted until
        /// RunConnectionSave, which empties the list after commit. Setup also empties it before
        /// loading a company.
        /// </summary>
        protected readonly List<IConnection> _connectionsToRemove = new List<IConnection>();
        protected DelegateCommand<IConnectionAdapter> _removeConnection;
        protected PropertyChangeObserver _changeObserver;
        /// <summary>
        /// Handed to the Subscribe overload in SubscribeEvents. UnSubscribeEvents invokes every
        /// action in it and then clears it.
        /// </summary>
        protected IList<Action> _unSubscriptionActions = new List<Action>();
        /// <summary>
        /// When false, Validate and OnRegistrationStart return null, and RunConnectionSave deletes
        /// every stored connection instead of saving any.
        /// </summary>
        protected bool _connectionIsNeeded;
        private bool _isCreateMode;
        private bool _isAllowEditGeneratedData;
        private bool _isSuccessRegistration;
        private IEnumerable<ConnectionStatusAdapter> _statusErrorText = Enumerable.Empty<ConnectionStatusAdapter>();

        #endregion

        public PfrCompanyEditViewModel(IEventAggregator eventAggregator, IPfrUoWService uowService,
            IPfrDalFacade dalFacade, IApplicationState appState, IViewModelErrorsInfo errorsInfo,
            IRegionManager regionManager, IHostContentFactory hostFactory, IPfrDepCodeFactory pfrDepCodeFactory,
            IPfrRegNumberFactory pfrRegNumberFactory, ICertificateBoxFactory certBoxFactory,
            IPfrSettingsService settingsService, ICertStoreDialogFactory certDlgFactory,
            IPfrConnectionImporter connectionImporter, IPfrActivitiesSet activitiesSet,
            IVariableResources variableResources, IPfrSyncService pfrSyncService, IWcfFactory wcfFactory,
            ILoggerFacade logger, IPfrDepartmentDialogFactory departmentDialogFactory,
            IApplicationSettingsService appSettings, IDispatcherService dispatcherService,
            IPfrDepartmentUpdater departmentUpdater)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _appState = appState;
            _errorsInfo = errorsInfo;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _pfrDepCodeFactory = pfrDepCodeFactory;
            _pfrRegNumberFactory = pfrRegNumberFactory;
            _certBoxFactory = certBoxFactory;
            _settingsService = settingsService;
            _certDlgFactory = certDlgFactory;
            _connectionImporter = connectionImporter;
            _activitiesSet = activitiesSet;
            _variableResources = variableResources;
            _pfrSyncService = pfrSyncService;
            _wcfFactory = wcfFactory;
            _logger = logger;
            _departmentDialogFactory = departmentDialogFactory;
            _appSettings = appSettings;
            _dispatcherService = dispatcherService;
            _departmentUpdater = departmentUpdater;

            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();

            // Fills the inherited _commands dictionary. Because the method is virtual, a derived
            // override runs here, before the body of the derived constructor.
            ConfigurateCommands();
        }

        #region Свойства

        public bool KeepAlive { get { return false; } }

        /// <summary>
        /// Подключения, показываемые в представлении.
        /// </summary>
        public ObservableCollection<IConnectionAdapter> ConnectionAdapters
        {
            // Always returns the same collection instance. UpdateFilter re-announces it after
            // adapter states change.
            get { return _originalConnectionAdapters; }
        }

        public ICompany EditableCompany { get { return _editableCompany; } }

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

        public virtual bool IsAllowEditGeneratedData
        {
            get { return _isAllowEditGeneratedData; }
            protected set { _isAllowEditGeneratedData = value; RaisePropertyChanged(() => IsAllowEditGeneratedData); }
        }

        /// <summary>
        /// Регистрация подключений на сервере доступна только наследникам (самостоятельная
        /// регистрация, представляемая организация).
        /// </summary>
        public virtual bool CanRegistrateOnServer
        {
            // Always false in this class, so OnRegistrationStart always returns null here.
            get { return false; }
        }

        public bool IsSuccessRegistration
        {
            get { return _isSuccessRegistration; }
            protected set { _isSuccessRegistration = value; RaisePropertyChanged(() => IsSuccessRegistration); }
        }

        public IEnumerable<ConnectionStatusAdapter> StatusErrorText
        {
            get { return _statusErrorText; }
            protected set { _statusErrorText = value; RaisePropertyChanged(() => StatusErrorText); }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        /// <summary>
        /// Set only by Setup. It drives the can-execute checks of AddConnection and
        /// RemoveConnection.
        /// </summary>
        public bool IsReadOnly { get; private set; }

        #endregion

        #region Настройка

        /// <summary>
        /// Принимает компанию, загружает её подключения, регистрирует наблюдателя и передаёт карточке
        /// компании действия сохранения и проверки.
        /// </summary>
        public virtual void Setup(CompanyForEditLoadedEvent parameters)
        {
            _editableCompany = parameters.Company;
            IsReadOnly = parameters.IsReadOnly;
            IsAllowEditGeneratedData = parameters.IsAllowEditGeneratedData;
            // Pending deletions from a previously edited company must not carry over to this one.
            _connectionsToRemove.Clear();
            // The import path is taken only when the event has IsImport set and the importer's
            // current activity is an IPfrConnectionImportActivity. Otherwise the connections are
            // loaded from the repository.
            var importActivity = parameters.IsImport ? _connectionImporter.ImportActivity as IPfrConnectionImportActivity : null;
            if (importActivity != null)
            {
                SetParamsImport(importActivity.PfrParamsList);
            }
            else
            {
                SetEditableConnection();
            }
            // IsReadOnly has a private auto setter that raises nothing, so its change is announced
            // here.
            RaisePropertyChanged(() => IsReadOnly);
            // This step must follow loading, because GetObserver registers only the adapters
            // already in the collection.
            GetObserver(parameters.ChangeObserver);
            SubscribeEvents();
            // Publishing comes last, so the card receives delegates that work on the adapters just
            // loaded.
            PublishEvents();
        }

        /// <summary>
        /// Загружает подключения компании; без подключений создаётся одно новое, и форма
        /// переходит в режим создания с выключенным подключением.
        /// </summary>
        protected virtual void SetEditableConnection()
        {
            List<IConnection> connections;
            using (_uowService.GetScope())
            {
                // ToList materializes the query while the unit-of-work scope is still open.
                connections = _dalFacade.Repositories.ConnectionRepository.Query(
                    new PfrConnectionQueryParam { CompanyIdentifier = _editableCompany.Identifier }).ToList();
            }
            // The bound ObservableCollection is changed on the UI thread.
            _dispatcherService.ExecuteInUIThread(() =>
            {
                _originalConnectionAdapters.Clear();
                // With stored connections, the form is in edit mode and each connection is wrapped
                // with false as the second argument. For example, two saved connections give two
                // adapters and set ConnectionIsNeeded to true.
                if (connections.Any())
                {
                    IsCreateMode = false;
                    foreach (var connection in connections)
                    {
                        _originalConnectionAdapters.Add(new ConnectionAdapter(connection, false));
                    }
                    ConnectionIsNeeded = true;
                }
                else
                {
                    // With no stored connection, one new unsaved connection is built for the
                    // company and wrapped with true as the second argument, and connections start
                    // switched off.
                    IsCreateMode = true;
                    _originalConnectionAdapters.Add(new ConnectionAdapter(
                        _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(_editableCompany).Done(), true));
                    ConnectionIsNeeded = false;
                }
            });
            // Clears old error marks and re-announces the mode and list properties.
            UpdateView();
        }

        /// <summary>
        /// Заполняет подключения параметрами, полученными при импорте; без них создаётся одно пустое.
        /// </summary>
        protected void SetParamsImport(IEnumerable<PfrConnectionParams> connectionParams)
        {
            // Imported data always opens in create mode.
            IsCreateMode = true;
            // Parameters with HasError are skipped. For example, three parameters with one
            // erroneous give two new connections carrying the imported registration number, e-mail
            // and main department. ToList builds them before the dispatcher call.
            var adapters = connectionParams.Where(p => !p.HasError).Select(p =>
            {
                var connection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(_editableCompany).Done();
                connection.RegistrationNumber = p.PFRRegisterNumber;
                connection.Email = p.Email;
                connection.MainPfrDepartment = p.PFRDepartment;
                return new ConnectionAdapter(connection, true);
            }).ToList();
            _dispatcherService.ExecuteInUIThread(() =>
            {
                _originalConnectionAdapters.Clear();
                adapters.ForEach(_originalConnectionAdapters.Add);
                // If every parameter was erroneous, no adapter is built, connections are switched
                // off and one blank connection is added so the form still has a row.
                ConnectionIsNeeded = adapters.Any();
                if (!adapters.Any())
                {
                    AddConnection();
                }
            });
            UpdateView();
        }

        /// <summary>
        /// Отслеживаемые поля подключений: их изменение отмечает компанию изменённой.
        /// </summary>
        protected virtual void GetObserver(PropertyChangeObserver changeObserver)
        {
            // A null observer means no change tracking for this company.
            _changeObserver = changeObserver;
            if (_changeObserver == null)
            {
                return;
            }
            foreach (var adapter in _originalConnectionAdapters)
            {
                // Each adapter present at this point contributes three tracked values:
                // registration number, department code and e-mail.
                _changeObserver.Create(() => adapter.ConectionRegNumber);
                _changeObserver.Create(() => adapter.DepartmentCode);
                _changeObserver.Create(() => adapter.Email);
            }
        }

        protected virtual void SubscribeEvents()
        {
            // When the company card closes, every subscription recorded in _unSubscriptionActions
            // is released.
            _eventAggregator.GetEvent<CompanyClosedEvent>().Subscribe(x => UnSubscribeEvents(), _unSubscriptionActions);
        }

        protected virtual void UnSubscribeEvents()
        {
            _unSubscriptionActions.Foreach(unSubscribe => unSubscribe());
            _unSubscriptionActions.Clear();
        }

        /// <summary>
        /// Передаёт карточке компании действие сохранения и проверку подключений.
        /// </summary>
        protected virtual void PublishEvents()
        {
            // The card receives RunConnectionSave and Validate as delegates, and ModuleType.Pfr
            // tags them as belonging to this module.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(new SetModuleEditingCompanyActionEvent
            {
                ModuleType = ModuleType.Pfr,
                SaveAction = RunConnectionSave,
                Validation = Validate
            });
        }

        #endregion

        #region Команды

        protected virtual void ConfigurateCommands()
        {
            _commands["DisplayPfrDepartments"] = new DelegateCommand<IConnectionAdapter>(DisplayPfrDepartments);
            _commands["ChooseAdditionalDepartment"] = new DelegateCommand<IConnectionAdapter>(ChooseAdditionalDepartment);
            // The lambda discards the adapter that AddConnection returns, so it fits the
            // parameterless DelegateCommand.
            _commands["AddConnection"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() => { AddConnection(); }, CanAddConnection));
            // Kept in a field so that UpdateFilter can raise its CanExecuteChanged after the list
            // changes.
            _removeConnection = new DelegateCommand<IConnectionAdapter>(RemoveConnection, CanRemoveConnection);
            _commands["RemoveConnection"] = _removeConnection;
        }

        /// <summary>
        /// Открывает справочник органов ПФР; выбранный становится основным органом подключения.
        /// </summary>
        protected void DisplayPfrDepartments(IConnectionAdapter adapter)
        {
            // The callback receives the department chosen in the dialog and stores it on this
            // adapter.
            ShowDepartmentsDialog(adapter, department => adapter.PfrDepartment = department);
        }

        /// <summary>
        /// Открывает справочник органов ПФР; выбранный становится дополнительным органом подключения.
        /// </summary>
        protected void ChooseAdditionalDepartment(IConnectionAdapter adapter)
        {
            ShowDepartmentsDialog(adapter, department => adapter.AdditionalPfrDepartment = department);
        }

        private void ShowDepartmentsDialog(IConnectionAdapter adapter, Action<IPFRDepartment> selectedAction)
        {
            // Without an adapter no dialog is shown.
            if (adapter.IsNull())
            {
                return;
            }
            // The host is raised through DialogRequest first, and only then is the department view
            // registered for the host's region name.
            var host = _hostFactory.CreateHost();
            var departmentView = _departmentDialogFactory.Create(selectedAction);
            DialogRequest.Raise(host);
            _regionManager.RegisterViewWithRegion(host.RegionName, () => departmentView);
        }

        /// <summary>
        /// Добавляет новое пустое подключение компании и возвращает его адаптер.
        /// </summary>
        protected IConnectionAdapter AddConnection()
        {
            // The connection is built for the edited company and is not saved until
            // RunConnectionSave. It gets true as its second argument, as in the create paths.
            var adapter = new ConnectionAdapter(
                _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(_editableCompany).Done(), true);
            _originalConnectionAdapters.Add(adapter);
            UpdateFilter();
            return adapter;
        }

        protected virtual bool CanAddConnection()
        {
            return !IsReadOnly;
        }

        /// <summary>
        /// Убирает подключение из списка; сохранённое ранее удаляется при сохранении компании.
        /// </summary>
        protected virtual void RemoveConnection(IConnectionAdapter adapter)
        {
            // Only a connection whose adapter is not IsEmptyCreated is queued for deletion. For
            // example, removing a loaded connection queues it, while removing one just added only
            // drops the row.
            _originalConnectionAdapters.Remove(adapter);
            if (!adapter.IsEmptyCreated)
            {
                _connectionsToRemove.Add(adapter.AdaptedItem);
            }
            UpdateFilter();
        }

        protected bool CanRemoveConnection(IConnectionAdapter adapter)
        {
            // A null adapter or a read-only form disables removal.
            return adapter.IsNotNull() && !IsReadOnly;
        }

        /// <summary>
        /// Сверяет каждое подключение с сервером по рег. номеру: найденное ровно одно подключение
        /// считается зарегистрированным и отдаёт свой e-mail.
        /// </summary>
        protected void UpdateStatus()
        {
            try
            {
                // The proxy takes the main and the alternative host and port from settings. The
                // using block disposes it after all adapters are checked.
                using (var client = _wcfFactory.CreateInfoServiceProxy(_settingsService.PfrServerHost, _settingsService.PfrServerPort,
                    _settingsService.PfrServerAlternativeHost, _settingsService.PfrServerAlternativePort).Proxy)
                {
                    // Adapters with an empty registration number are not queried and keep their
                    // previous status.
                    foreach (var adapter in _originalConnectionAdapters.Where(a => !a.ConectionRegNumber.IsNullEmpty()))
                    {
                        var abonents = client.SearchPfrAbonent(adapter.ConectionRegNumber).With(r => r.Abonents);
                        // No match means the number is not on the server, so the adapter is not
                        // registered.
                        if (abonents == null || abonents.Length == 0)
                        {
                            adapter.ConnectionStatus = CheckConnectionStatusEnum.NotPresentOnServer;
                            adapter.ConnectionRegistered = false;
                        }
                        else if (abonents.Length > 1)
                        {
                            // Several matches for one number are ambiguous, so the adapter is not
                            // registered either.
                            adapter.ConnectionStatus = CheckConnectionStatusEnum.HaveMoreThanOne;
                            adapter.ConnectionRegistered = false;
                        }
                        else
                        {
                            // Exactly one match counts as registered. The status depends on
                            // whether the server's department code equals the main department's
                            // PFRCode, which is compared as null when there is no main department.
                            // The server's e-mail overwrites the adapter's.
                            var abonent = abonents[0];
                            adapter.ConnectionStatus = abonent.DepartmentCode == adapter.AdaptedItem.MainPfrDepartment.With(d => d.PFRCode)
                                ? CheckConnectionStatusEnum.HasTheSameOnServer
                                : CheckConnectionStatusEnum.HasWithDifferencesOnServer;
                            adapter.Email = abonent.Email;
                            adapter.ConnectionRegistered = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the proxy, is logged. Every adapter, queried or
                // not, is then marked RequestError, and ConnectionRegistered is left as it was.
                _logger.Log(ex.FullMessage(), Microsoft.Practices.Prism.Logging.Category.Exception, Priority.Medium);
                foreach (var adapter in _originalConnectionAdapters)
                {
                    adapter.ConnectionStatus = CheckConnectionStatusEnum.RequestError;
                }
            }
            // Refreshes the list and the remove command in both outcomes.
            UpdateFilter();
        }

        /// <summary>
        /// Действие регистрации карточки компании: null, когда подключения не нужны или регистрация
        /// недоступна; иначе — зарегистрированы ли все подключения.
        /// </summary>
        protected bool? OnRegistrationStart()
        {
            // null tells the card that registration does not apply.
            if (!ConnectionIsNeeded || !CanRegistrateOnServer)
            {
                return null;
            }
            UpdateStatus();
            // The failures also include adapters skipped by UpdateStatus if they were not
            // registered before.
            var failed = _originalConnectionAdapters.Where(a => !a.ConnectionRegistered).ToList();
            // Each failure gets its registration number and the adapter's
            // AdditionalRegistrationMessage, or the text attached to its status value when that
            // message is empty. For example, one of two numbers not found gives one entry and a
            // false result.
            StatusErrorText = failed.Select(a => new ConnectionStatusAdapter
            {
                RegNumber = a.ConectionRegNumber,
                Description = a.AdditionalRegistrationMessage.IsNullEmpty()
                    ? a.ConnectionStatus.GetStringValueFrom()
                    : a.AdditionalRegistrationMessage
            }).ToList();
            IsSuccessRegistration = !failed.Any();
            return IsSuccessRegistration;
        }

        #endregion

        #region Проверка и сохранение

        /// <summary>
        /// Проверка подключений: формат рег. номера, e-mail, основной орган ПФР, повторы и
        /// уникальность в базе; null, когда подключения не нужны.
        /// </summary>
        protected virtual bool? Validate()
        {
            // null tells the card that connections need no checking.
            if (!ConnectionIsNeeded)
            {
                return null;
            }
            // Old error marks are cleared so that only the messages of this run remain.
            ClearConnectionErrorInfo();
            var hasError = false;
            foreach (var adapter in _originalConnectionAdapters)
            {
                var connection = adapter.AdaptedItem;
                // Enterprise Library checks the connection entity against its own rules. Each
                // failing member sets a message on the matching adapter property through the
                // adapter's indexer.
                var results = global::Microsoft.Practices.EnterpriseLibrary.Validation.Validation.Validate(connection);
                if (!results.IsValid)
                {
                    if (results.GetValidationResultsFor(() => connection.RegistrationNumber).Any())
                    {
                        adapter[() => adapter.ConectionRegNumber] = LANBEREL.Resources.Pfr.Text.InvalidPfrRegNumber;
                        hasError = true;
                    }
                    if (results.GetValidationResultsFor(() => connection.Email).Any())
                    {
                        adapter[() => adapter.Email] = LANBEREL.Resources.Infrastructure.Text.WrongEmail;
                        hasError = true;
                    }
                    if (results.GetValidationResultsFor(() => connection.MainPfrDepartment).Any())
                    {
                        adapter[() => adapter.DepartmentCode] = LANBEREL.Resources.Common.Text.DepartmentIsNull;
                        hasError = true;
                    }
                }
            }
            // Each later stage runs only when the earlier ones found no error.
            if (!hasError)
            {
                // Finds duplicates within the form. For example, the numbers A, A and B mark both
                // A adapters and fail validation.
                foreach (var group in _originalConnectionAdapters.GroupBy(a => a.ConectionRegNumber).Where(g => g.Count() > 1))
                {
                    foreach (var item in group)
                    {
                        item[() => item.ConectionRegNumber] = LANBEREL.Resources.Common.Text.DuplicatesWereFound;
                    }
                    hasError = true;
                }
            }
            if (!hasError)
            {
                // Uniqueness against stored data is checked inside a scope opened with the
                // RequiresNew option, and every non-unique connection gets its number marked.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                {
                    var repository = _dalFacade.Repositories.ConnectionRepository;
                    foreach (var adapter in _originalConnectionAdapters.Where(a => !repository.IsUniqueConnection(a.AdaptedItem)))
                    {
                        adapter[() => adapter.ConectionRegNumber] = LANBEREL.Resources.Common.Text.DuplicatesWereFound;
                        hasError = true;
                    }
                }
            }
            // True only when all three stages passed.
            return !hasError;
        }

        /// <summary>
        /// Сохраняет подключения компании и удаляет убранные; без нужды в подключениях удаляются
        /// все сохранённые.
        /// </summary>
        protected virtual void RunConnectionSave()
        {
            // Deletions and saves share one scope and are committed together, once.
            using (var scope = _uowService.GetScope())
            {
                var repository = _dalFacade.Repositories.ConnectionRepository;
                // When connections are needed, only the queued removals are deleted. Otherwise the
                // queued ones plus every adapter that is not IsEmptyCreated are deleted, and
                // nothing is saved.
                var toRemove = ConnectionIsNeeded
                    ? _connectionsToRemove
                    : _connectionsToRemove.Concat(_originalConnectionAdapters.Where(a => !a.IsEmptyCreated).Select(a => a.AdaptedItem));
                foreach (var connection in toRemove)
                {
                    repository.Delete(connection);
                }
                if (ConnectionIsNeeded)
                {
                    foreach (var adapter in _originalConnectionAdapters)
                    {
                        // Each connection is bound to the edited company before it is saved.
                        adapter.AdaptedItem.Company = _editableCompany;
                        repository.Save(adapter.AdaptedItem);
                    }
                }
                scope.Commit();
            }
            // This is reached only after Commit returns without throwing, so a failed save keeps
            // the queue.
            _connectionsToRemove.Clear();
        }

        /// <summary>
        /// Проверка адреса, выданного сервером при регистрации: он не должен принадлежать другому
        /// подключению.
        /// </summary>
        protected PostRegValidationResult PostValidation(string email, Guid connectionIdentifier)
        {
            // Returned unchanged when no other connection uses the e-mail.
            var result = new PostRegValidationResult();
            using (_uowService.GetScope())
            {
                // Any stored connection with this e-mail and a different identifier counts. For
                // example, an address found only on the connection being checked passes.
                var usedByOther = _dalFacade.Repositories.ConnectionRepository
                    .Query(new PfrConnectionQueryParam { Email = email })
                    .Any(c => c.Identifier != connectionIdentifier);
                if (usedByOther)
                {
                    result.IsSuccess = false;
                    result.PostValidationMessage = string.Format("Адрес {0}, выданный при регистрации, уже указан у другого подключения", email);
                }
            }
            return result;
        }

        /// <summary>
        /// Дополнительный орган, совпадающий с основным, снимается: регистрируется только основной.
        /// </summary>
        protected void ReplaceAdditionalDepartment(IConnectionAdapter adapter)
        {
            var connection = adapter.AdaptedItem;
            // Both departments must be set, and only their PFR codes are compared.
            if (connection.AdditionalPfrDepartment != null && connection.MainPfrDepartment != null
                && connection.AdditionalPfrDepartment.PFRCode == connection.MainPfrDepartment.PFRCode)
            {
                adapter.AdditionalPfrDepartment = null;
            }
        }

        #endregion

        #region Представление

        /// <summary>
        /// Calls Clear on every adapter. Validate uses it before setting fresh messages, and
        /// UpdateView uses it as well.
        /// </summary>
        protected void ClearConnectionErrorInfo()
        {
            foreach (var adapter in _originalConnectionAdapters)
            {
                adapter.Clear();
            }
        }

        /// <summary>
        /// Обновляет список подключений в представлении после изменения их состояния.
        /// </summary>
        protected void UpdateFilter()
        {
            // The collection instance never changes, so this re-announces the same object so that
            // bindings refresh.
            RaisePropertyChanged(() => ConnectionAdapters);
            // The null check keeps this usable when _removeConnection has not been created.
            if (_removeConnection != null)
            {
                _removeConnection.RaiseCanExecuteChanged();
            }
        }

        protected void UpdateView()
        {
            // Resets the errors of the view model itself and of each adapter. It then re-announces
            // the mode properties, including CanRegistrateOnServer, which a derived class may
            // override.
            _errorsInfo.Clear();
            ClearConnectionErrorInfo();
            RaisePropertyChanged(() => ConnectionIsNeeded);
            RaisePropertyChanged(() => IsCreateMode);
            RaisePropertyChanged(() => CanRegistrateOnServer);
            UpdateFilter();
        }

        #endregion
    }
}
