/*
 * Edits a company's fund connections inside the company card. Setup loads the connections from
 * storage or from an import into adapters and registers them with the card's change observer. It
 * then subscribes to card events and publishes a save action and a validation check back to the
 * card. Commands add and remove adapters, and removed stored connections wait in a list until the
 * save; UpdateStatus queries the info service for each registration number. Validate and
 * RunConnectionSave do nothing when no connection is needed. CanRegistrateOnServer is false here,
 * so the registration branches run only in a derived class that overrides it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.Entities;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using ICompany = LANBEREL.Infrastructure.DAL.Entities.ICompany;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Модель представления "Информация об организации в ФСС": подключения (регистрационные номера)
    /// компании, их проверка, проверка статуса на сервере и сохранение вместе с компанией.
    /// </summary>
    public class PribevioCompanyEditViewModel : WithCommandsViewModel, IPribevioCompanyEditViewModel
    {
        #region Поля

        protected readonly IEventAggregator _eventAggregator;
        protected readonly IPribevioUoWService _uowService;
        protected readonly IPribevioDalFacade _dalFacade;
        protected readonly IApplicationState _appState;
        protected readonly IViewModelErrorsInfo _errorsInfo;
        protected readonly IPribevioConnectionImporter _connectionImporter;
        protected readonly IRegionManager _regionManager;
        protected readonly IHostContentFactory _hostFactory;
        protected readonly ICertStoreDialogFactory _certDlgFactory;
        protected readonly IPribevioActivitiesSet _activitiesSet;
        protected readonly IVariableResources _variableResources;
        protected readonly IPribevioSettingsService _settingsService;
        protected readonly ILoggerFacade _logger;
        protected readonly IWcfFactory _wcfFactory;
        protected readonly IApplicationSettingsService _appSettings;
        protected readonly IDispatcherService _dispatcherService;

        protected ICompany _editableCompany;
        /// <summary>
        /// The adapters shown in the view and written on save. The same instance is exposed as
        /// ConnectionAdapters, so it is cleared and refilled, never replaced.
        /// </summary>
        protected readonly ObservableCollection<IPribevioConnectionAdapter> _originalConnectionAdapters = new ObservableCollection<IPribevioConnectionAdapter>();
        /// <summary>
        /// Stored connections the user removed. They are deleted only when the save runs, and the
        /// list is cleared in Setup and after a save.
        /// </summary>
        protected readonly List<IConnection> _connectionsToRemove = new List<IConnection>();
        protected DelegateCommand<IPribevioConnectionAdapter> _removeCommand;
        protected PropertyChangeObserver _changeObserver;
        /// <summary>
        /// Passed to the subscriptions in SubscribeEvents and run, then emptied, by
        /// UnSubscribeEvents.
        /// </summary>
        protected IList<Action> _unSubscriptionActions = new List<Action>();
        /// <summary>
        /// When false, validation returns null and the save does nothing.
        /// </summary>
        protected bool _connectionIsNeeded;
        private bool _isCreateMode;
        private bool _isAllowEditGeneratedData;
        private bool _isSuccessRegistration;
        private IEnumerable<ConnectionStatusAdapter> _statusErrorText = Enumerable.Empty<ConnectionStatusAdapter>();

        #endregion

        public PribevioCompanyEditViewModel(IEventAggregator eventAggregator, IPribevioUoWService uowService, IPribevioDalFacade dalFacade, IApplicationState appState,
                                       IViewModelErrorsInfo errorsInfo, IPribevioConnectionImporter connectionImporter, IRegionManager regionManager,
                                       IHostContentFactory hostFactory, ICertStoreDialogFactory certDlgFactory, IPribevioActivitiesSet activitiesSet,
                                       IVariableResources variableResources, IPribevioSettingsService settingsService, ILoggerFacade logger,
                                       IWcfFactory wcfFactory, IApplicationSettingsService appSettings, IDispatcherService dispatcherService)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _appState = appState;
            _errorsInfo = errorsInfo;
            _connectionImporter = connectionImporter;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _certDlgFactory = certDlgFactory;
            _activitiesSet = activitiesSet;
            _variableResources = variableResources;
            _settingsService = settingsService;
            _logger = logger;
            _wcfFactory = wcfFactory;
            _appSettings = appSettings;
            _dispatcherService = dispatcherService;

            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();

            // ConfigureCommands is virtual and called from this constructor, so an override runs
            // before a derived constructor's body and must not rely on fields set there.
            ConfigureCommands();
        }

        #region Свойства

        public bool KeepAlive { get { return false; } }

        public ICompany EditableCompany { get { return _editableCompany; } }

        public ObservableCollection<IPribevioConnectionAdapter> ConnectionAdapters { get { return _originalConnectionAdapters; } }

        public virtual bool ConnectionIsNeeded
        {
            get { return _connectionIsNeeded; }
            set
            {
                _connectionIsNeeded = value;
                RaisePropertyChanged(() => ConnectionIsNeeded);
            }
        }

        public bool IsCreateMode
        {
            get { return _isCreateMode; }
            set
            {
                _isCreateMode = value;
                RaisePropertyChanged(() => IsCreateMode);
            }
        }

        public virtual bool IsAllowEditGeneratedData
        {
            get { return _isAllowEditGeneratedData; }
            protected set
            {
                _isAllowEditGeneratedData = value;
                RaisePropertyChanged(() => IsAllowEditGeneratedData);
            }
        }

        /// <summary>
        /// Регистрация подключений на сервере доступна только представляемой организации и при самостоятельной регистрации.
        /// </summary>
        public virtual bool CanRegistrateOnServer { get { return false; } }

        public bool IsSuccessRegistration
        {
            get { return _isSuccessRegistration; }
            protected set
            {
                _isSuccessRegistration = value;
                RaisePropertyChanged(() => IsSuccessRegistration);
            }
        }

        /// <summary>
        /// Set only by Setup, which raises its change notification itself.
        /// </summary>
        public bool IsReadOnly { get; private set; }

        public IEnumerable<ConnectionStatusAdapter> StatusErrorText
        {
            get { return _statusErrorText; }
            protected set
            {
                _statusErrorText = value;
                RaisePropertyChanged(() => StatusErrorText);
            }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        #endregion

        #region Настройка

        /// <summary>
        /// Принимает данные карточки компании: при импорте подключения берутся из активности импорта,
        /// иначе из хранилища; карточке сообщается, есть ли у компании действующие подключения к ФСС.
        /// </summary>
        public virtual void Setup(CompanyForEditLoadedEvent parameters)
        {
            // Order matters: state is set, connections are loaded and the card is told about
            // active connections. Only then are the observer, subscriptions and published actions
            // wired to the loaded adapters.
            _editableCompany = parameters.Company;
            IsReadOnly = parameters.IsReadOnly;
            IsAllowEditGeneratedData = parameters.IsAllowEditGeneratedData;
            _connectionsToRemove.Clear();

            // The as-cast yields null when not importing or when the import activity is of another
            // type; both cases load from storage.
            var importActivity = parameters.IsImport ? _connectionImporter.ImportActivity as IPribevioConnectionImportActivity : null;
            if (importActivity != null)
            {
                SetParamsImport(importActivity.PribevioParams);
            }
            else
            {
                SetEditableConnection();
            }
            // The card gets true only when a connection is needed and at least one adapter is not
            // disabled.
            parameters.OnActivePribevio?.Invoke(ConnectionIsNeeded && _originalConnectionAdapters.Any(a => !a.IsDisabled));

            RaisePropertyChanged(() => IsReadOnly);
            GetObsever(parameters.ChangeObserver);
            // Each Setup adds new subscriptions to the shared unsubscribe list.
            SubscribeEvents();
            PublishEvents();
        }

        /// <summary>
        /// Загружает подключения компании; если их нет, создаёт одно пустое в режиме создания.
        /// </summary>
        protected virtual void SetEditableConnection()
        {
            using (_uowService.GetScope())
            {
                var connections = _dalFacade.Repositories.ConnectionRepository
                    .Query(new PribevioConnectionQueryParam { CompanyIdentifier = _editableCompany.Identifier }).ToList();
                // No stored connections means create mode with one empty new connection. The field
                // is set directly, and the notification is raised after the scope closes.
                IsCreateMode = !connections.Any();
                _connectionIsNeeded = !IsCreateMode;
                _originalConnectionAdapters.Clear();
                if (IsCreateMode)
                {
                    _originalConnectionAdapters.Add(new PribevioConnectionAdapter(_dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(_editableCompany).Done(), true));
                }
                else
                {
                    // Stored connections get adapters with the flag false; the newly created one
                    // above gets true.
                    _originalConnectionAdapters.AddRange(connections.Select(c => new PribevioConnectionAdapter(c, false)).OfType<IPribevioConnectionAdapter>());
                }
            }
            RaisePropertyChanged(() => ConnectionIsNeeded);
            UpdateView();
        }

        /// <summary>
        /// Заполняет подключения параметрами, полученными при импорте.
        /// </summary>
        protected void SetParamsImport(IEnumerable<PribevioConnectionParams> connectionParams)
        {
            // Import always works in create mode. Parameter sets with errors are skipped; the rest
            // become new connections with the imported registration number and email.
            IsCreateMode = true;
            _originalConnectionAdapters.Clear();
            using (_uowService.GetScope())
            {
                foreach (var p in connectionParams.Where(p => !p.HasError))
                {
                    var connection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(_editableCompany).Done();
                    connection.RegNumber = p.PRIBEVIOReestrNumber;
                    connection.Email = p.Email;
                    _originalConnectionAdapters.Add(new PribevioConnectionAdapter(connection, true));
                }
            }
            // Example: three imported sets with one in error give two adapters and
            // ConnectionIsNeeded true. If all are in error, one empty adapter is added so the list
            // is not empty, but ConnectionIsNeeded stays false.
            ConnectionIsNeeded = _originalConnectionAdapters.Any();
            if (!_originalConnectionAdapters.Any())
            {
                AddConnection();
            }
            UpdateView();
        }

        protected void UpdateView()
        {
            // Clears errors both in the shared errors info and on every adapter before the view is
            // notified.
            _errorsInfo.Clear();
            foreach (var adapter in _originalConnectionAdapters)
            {
                adapter.Clear();
            }
            RaisePropertyChanged(() => ConnectionAdapters);
            RaisePropertyChanged(() => IsCreateMode);
        }

        /// <summary>
        /// Регистрирует наблюдаемые поля подключений.
        /// </summary>
        protected virtual void GetObsever(PropertyChangeObserver changeObserver)
        {
            _changeObserver = changeObserver;
            // Without an observer, no connection field is tracked for changes.
            if (_changeObserver == null)
            {
                return;
            }
            // Only adapters present at this call are registered, three fields each.
            foreach (var adapter in _originalConnectionAdapters)
            {
                _changeObserver.Create(() => adapter.ConectionRegNumber);
                _changeObserver.Create(() => adapter.ConnectionEmail);
                _changeObserver.Create(() => adapter.IsDisabled);
            }
        }

        protected virtual void SubscribeEvents()
        {
            // Both subscriptions pass _unSubscriptionActions, which UnSubscribeEvents later runs
            // and clears.
            _eventAggregator.GetEvent<IsAllowEditGeneratedDataChangedEvent>().Subscribe(x => IsAllowEditGeneratedData = x, _unSubscriptionActions);
            _eventAggregator.GetEvent<CompanyClosedEvent>().Subscribe(x => UnSubscribeEvents(), _unSubscriptionActions);
        }

        /// <summary>
        /// Отписка от событий, на которые подписалась модель.
        /// </summary>
        protected virtual void UnSubscribeEvents()
        {
            _unSubscriptionActions.Foreach(unsubAction => unsubAction());
            // Clearing after running makes a second call do nothing.
            _unSubscriptionActions.Clear();
        }

        /// <summary>
        /// Передаёт карточке компании действие сохранения и проверку подключений.
        /// </summary>
        protected virtual void PublishEvents()
        {
            // The card calls SaveAction to save and Validation to check; the lambda calls Validate
            // with its default, so email rules are ignored in the card's check.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(new SetModuleEditingCompanyActionEvent
            {
                ModuleType = ModuleType.Pribevio,
                SaveAction = RunConnectionSave,
                Validation = () => Validate()
            });
        }

        #endregion

        #region Команды

        protected virtual void ConfigureCommands()
        {
            _commands["AddConnection"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() => AddConnection(), CanAddConnection));
            // Kept in a field so that adding and removing can refresh its enabled state, which
            // depends on the adapter count.
            _removeCommand = new DelegateCommand<IPribevioConnectionAdapter>(RemoveConnection, CanRemoveConnection);
            _commands["RemoveConnection"] = _removeCommand;
            _commands["UpdateStatus"] = new DelegateCommand(UpdateStatus);
        }

        protected IPribevioConnectionAdapter AddConnection()
        {
            IPribevioConnectionAdapter adapter;
            using (_uowService.GetScope())
            {
                // The new connection is written together with the others when RunConnectionSave
                // runs.
                adapter = new PribevioConnectionAdapter(_dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(_editableCompany).Done(), true);
            }
            _originalConnectionAdapters.Add(adapter);
            _removeCommand?.RaiseCanExecuteChanged();
            return adapter;
        }

        protected virtual bool CanAddConnection()
        {
            return !IsReadOnly;
        }

        protected virtual void RemoveConnection(IPribevioConnectionAdapter adapter)
        {
            // Adapters whose IsEmptyCreated is false are queued for deletion on save; the rest are
            // just dropped from the list.
            if (!adapter.IsEmptyCreated)
            {
                _connectionsToRemove.Add(adapter.AdaptedItem);
            }
            _originalConnectionAdapters.Remove(adapter);
            _removeCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Последнее подключение не удаляется.
        /// </summary>
        protected bool CanRemoveConnection(IPribevioConnectionAdapter adapter)
        {
            // Example: with two adapters, either can be removed; after one removal the count is 1
            // and the command is disabled, so the last connection stays.
            return adapter != null && !IsReadOnly && _originalConnectionAdapters.Count > 1;
        }

        /// <summary>
        /// Проверяет на сервере каждое подключение по регистрационному номеру и запоминает статус.
        /// </summary>
        protected void UpdateStatus()
        {
            try
            {
                // One proxy, configured with a main and an alternative host and port, serves every
                // lookup and is disposed when the loop ends or throws.
                using (var infoService = _wcfFactory.CreateInfoServiceProxy(_settingsService.PribevioServerHost, _settingsService.PribevioServerPort,
                    _settingsService.PribevioServerAlternativeHost, _settingsService.PribevioServerAlternativePort))
                {
                    // Null when no company is set; an abonent with a null thumbprint then counts
                    // as matching.
                    string thumbprint = _editableCompany?.CeoCertificateThumbprint;
                    foreach (var adapter in _originalConnectionAdapters)
                    {
                        // A null reply is treated as no abonents, which gives NotPresentOnServer.
                        var abonents = infoService.Proxy.SearchPribevioAbonent(adapter.ConectionRegNumber)?.Abonents ?? new InfoServiceProxy.InfoService.PribevioAbonentInfo[0];
                        adapter.ConnectionStatus = GetConnectionStatus(abonents, thumbprint, adapter.ConnectionEmail);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure stops the loop: adapters already checked keep their new status, the
                // rest keep the old one, and the error is logged and shown.
                _logger.Log(ex.Message, Category.Exception, Priority.Medium);
                ErrorDialog.Raise(ex.Message);
            }
            // Rebuilt even after a failure. It lists every adapter whose status is not
            // HasTheSameOnServer, with the text from the status enum's attribute.
            StatusErrorText = _originalConnectionAdapters
                .Where(a => a.ConnectionStatus != CheckConnectionStatusEnum.HasTheSameOnServer)
                .Select(a => new ConnectionStatusAdapter { RegNumber = a.ConectionRegNumber, Description = LANBEREL.Utility.Reflection.EnumAttributeReader.GetStringValueFrom(a.ConnectionStatus) })
                .ToList();
        }

        /// <summary>
        /// Статус подключения по найденным на сервере абонентам с тем же регистрационным номером.
        /// </summary>
        internal static CheckConnectionStatusEnum GetConnectionStatus(IList<InfoServiceProxy.InfoService.PribevioAbonentInfo> abonents, string thumbprint, string email)
        {
            // Trace: no abonents gives NotPresentOnServer, and two or more give HaveMoreThanOne.
            // With exactly one, a thumbprint that differs beyond letter case gives
            // HasForOtherCertificate. Otherwise the emails are compared ignoring case, with null
            // counting as empty: "A@b" and "a@B" give HasTheSameOnServer, and so do null against
            // an empty email.
            if (abonents.Count == 0)
            {
                return CheckConnectionStatusEnum.NotPresentOnServer;
            }
            if (abonents.Count > 1)
            {
                return CheckConnectionStatusEnum.HaveMoreThanOne;
            }
            var abonent = abonents[0];
            if (!string.Equals(abonent.CertificateThumbprint, thumbprint, StringComparison.OrdinalIgnoreCase))
            {
                return CheckConnectionStatusEnum.HasForOtherCertificate;
            }
            return string.Equals(abonent.Email ?? string.Empty, email ?? string.Empty, StringComparison.OrdinalIgnoreCase)
                ? CheckConnectionStatusEnum.HasTheSameOnServer
                : CheckConnectionStatusEnum.HasWithDifferencesOnServer;
        }

        /// <summary>
        /// Регистрация подключений: подключение считается зарегистрированным, когда сервер знает его
        /// для сертификата руководителя. null - регистрация не требуется.
        /// </summary>
        protected bool? OnRegistrationStart()
        {
            // Null both when no connection is needed and when the class does not allow
            // registration, which is always so unless overridden.
            if (!ConnectionIsNeeded || !CanRegistrateOnServer)
            {
                return null;
            }
            // If UpdateStatus failed, the statuses it did not reach are the old ones and are used
            // as they are.
            UpdateStatus();
            foreach (var adapter in _originalConnectionAdapters)
            {
                adapter.ConnectionRegistered = adapter.ConnectionStatus == CheckConnectionStatusEnum.HasTheSameOnServer;
            }
            // True only when every adapter is identical on the server.
            IsSuccessRegistration = _originalConnectionAdapters.All(a => a.ConnectionRegistered);
            return IsSuccessRegistration;
        }

        #endregion

        #region Проверка и сохранение

        /// <summary>
        /// Проверка подключений: формат регистрационного номера и повторы; null, когда подключение не нужно.
        /// </summary>
        protected virtual bool? Validate(bool isCheckEmail = false)
        {
            if (!ConnectionIsNeeded)
            {
                return null;
            }
            bool thereAreErrors = false;
            foreach (var adapter in _originalConnectionAdapters)
            {
                // Clears the adapter's previous errors so that only this run's results show.
                adapter.Clear();
                var connection = adapter.AdaptedItem;
                var validationResult = Microsoft.Practices.EnterpriseLibrary.Validation.Validation.Validate(connection);
                if (!isCheckEmail)
                {
                    // Without isCheckEmail, results tagged Email are dropped, so an email rule
                    // alone never fails the check.
                    validationResult = validationResult.FindAll(Microsoft.Practices.EnterpriseLibrary.Validation.TagFilter.Ignore, "Email");
                }
                if (!validationResult.IsValid)
                {
                    // Any remaining failure, whatever rule it comes from, is shown as an invalid
                    // registration number.
                    adapter[() => adapter.ConectionRegNumber] = Resources.Pribevio.Text.InvalidPribevioRegNumber;
                    thereAreErrors = true;
                }
            }
            // Duplicates are checked only when every connection passed on its own. Example: two
            // adapters with the same number are both marked, and the result is false.
            if (!thereAreErrors)
            {
                foreach (var group in _originalConnectionAdapters.GroupBy(e => e.ConectionRegNumber).Where(g => g.Count() > 1))
                {
                    foreach (var item in group)
                    {
                        item[() => item.ConectionRegNumber] = Resources.Common.Text.DuplicatesWereFound;
                    }
                    thereAreErrors = true;
                }
            }
            return !thereAreErrors;
        }

        /// <summary>
        /// Сохраняет подключения компании и удаляет убранные.
        /// </summary>
        protected virtual void RunConnectionSave()
        {
            if (!ConnectionIsNeeded)
            {
                return;
            }
            // Deletions and saves share one scope and one Commit.
            using (var scope = _uowService.GetScope())
            {
                foreach (var removed in _connectionsToRemove)
                {
                    _dalFacade.Repositories.ConnectionRepository.Delete(removed);
                }
                foreach (var adapter in _originalConnectionAdapters)
                {
                    // Every adapter's connection is bound to the edited company again before
                    // saving.
                    adapter.AdaptedItem.Company = _editableCompany;
                    _dalFacade.Repositories.ConnectionRepository.Save(adapter.AdaptedItem);
                }
                scope.Commit();
            }
            // Cleared after the commit so a later save does not delete the same connections again;
            // create mode ends here.
            _connectionsToRemove.Clear();
            IsCreateMode = false;
            _removeCommand?.RaiseCanExecuteChanged();

            if (CanRegistrateOnServer)
            {
                // With registration allowed, modified adapters that are not registered are
                // reported with their registration messages; success means none failed.
                var failed = _originalConnectionAdapters.Where(a => a.IsModified && !a.ConnectionRegistered).ToList();
                StatusErrorText = failed.Select(a => new ConnectionStatusAdapter
                {
                    RegNumber = a.ConectionRegNumber,
                    Description = a.AdditionalRegistrationMessage
                }).ToList();
                IsSuccessRegistration = !failed.Any();
            }
        }

        /// <summary>
        /// Проверка адреса, выданного сервером при регистрации: он не должен принадлежать другому подключению.
        /// </summary>
        protected PostRegValidationResult PostValidation(string email, Guid connectionIdentifier)
        {
            var result = new PostRegValidationResult();
            using (_uowService.GetScope())
            {
                // Any connection with this email other than the one given counts; the connection
                // itself is ignored.
                bool usedByOther = _dalFacade.Repositories.ConnectionRepository
                    .Query(new PribevioConnectionQueryParam { Email = email })
                    .Any(c => c.Identifier != connectionIdentifier);
                if (usedByOther)
                {
                    // Example: if connection X holds the email and the identifier passed is Y, the
                    // result fails with this message; otherwise the result is returned as created.
                    result.IsSuccess = false;
                    result.PostValidationMessage = string.Format("Адрес {0}, выданный при регистрации, уже указан у другого подключения", email);
                }
            }
            return result;
        }

        #endregion
    }
}
