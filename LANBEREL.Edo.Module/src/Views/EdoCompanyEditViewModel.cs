/*
 * Edits a company's electronic document exchange connection and registers it on the remote server.
 * Setup must run first: it sets the company, loads the connection or builds one from import
 * parameters, registers tracked properties, subscribes to events and publishes callbacks for save,
 * registration, validation, certificate change and certificate refresh. The host editor then
 * decides when those callbacks run. Nearly every member reads or writes the shared
 * _editableConnection. Registration blocks its thread on an AutoResetEvent until the reglament
 * dialog answers, so the callbacks that register are meant to run off the UI thread.
 */
namespace LANBEREL.Edo.Module.Views {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows.Threading;
    using InfoServiceProxy.AbonentRegService;
    using InfoServiceProxy.EDOServiceReference;
    using InfoServiceProxy.InfoService;
    using InfoService = LANBEREL.InfoServiceProxy.InfoService;
    using Events;
    using LogicLayer.Synchronization;
    using Microsoft.Practices.EnterpriseLibrary.Validation;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;
    using DAL;
    using LANBEREL.Edo.DAL.Entities;
    using LogicLayer.Activities;
    using LogicLayer.ActivitiesSet;
    using LogicLayer.ConnectionImport;
    using LogicLayer.Services;
    using LANBEREL.Repository;
    using LANBEREL.Repository.Enums;
    using LANBEREL.Repository.ProgressReport;
    using Resources.Edo;
    using Constants;
    using TORDALOR.Crypto.Intls;
    using TORDALOR.Utility.Misc;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.UnitOfWork;
    using Utility.Extensions;
    using Utility.Extensions.EnumExtensions;
    using Utility.Extensions.Exceptions;
    using Utility.Extensions.Validation;
    using Utility.Interactions;
    using Utility.MVVM;
    using Utility.WPF;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Infrastructure.Interface.Utility;
    using System.Security.Cryptography.X509Certificates;

#pragma warning disable 1591
    /// <summary>
    /// Exposes the connection fields for binding, keeps field errors in _errorsInfo, and reports
    /// them through Error and the string indexer.
    /// </summary>
    internal class EdoCompanyEditViewModel : WithCommandsViewModel, IEdoCompanyEditViewModel
    {
        protected IEdoDalFacade _dalFacade;
        protected IEdoUoWService _uowService;
        protected IEventAggregator _eventAggregator;
        protected IApplicationState _appState;
        protected IViewModelErrorsInfo _errorsInfo;
        protected IEdoSettingsService _settingsService;
        protected IEdoReglamentService _reglamentService;
        protected IHostContentFactory _hostFactory;
        protected IRegionManager _regionManager;
        protected IEdoConnectionImporter _connectionImporter;
        protected IEdoActivitiesSet _activitiesSet;
        protected IEdoSyncService _syncService;
        /// <summary>
        /// Set only by Setup; most members read it without a null check.
        /// </summary>
        protected ICompany _editableCompany;
        /// <summary>
        /// Null until Setup runs. It stays null when Setup imports parameters that carry an error.
        /// The null-safe getters cope with that, but the setters do not.
        /// </summary>
        protected IConnection _editableConnection;
        /// <summary>
        /// Every available connection, loaded by UpdateConnection; Validate uses it to reject an
        /// email that another connection already has.
        /// </summary>
        protected IEnumerable<IConnection> _allConnections = new List<IConnection>();
        protected bool _isCreateMode = false;
        protected bool _connectionIsNeeded = false;
        /// <summary>
        /// Null means the join state has not been decided yet. The IsJoinToReglament setter stores
        /// the first value it gets in that state without calling the reglament service.
        /// </summary>
        protected bool? _isJoinToReglament;
        protected bool _allowJoinToReglament = false;
        /// <summary>
        /// Marshals an action to the UI thread; the second constructor replaces it with a
        /// caller-supplied action.
        /// </summary>
        protected Action<Action> _runInUI;
        /// <summary>
        /// Signalled by the join callbacks in the IsJoinToReglament setter and awaited by
        /// RegistrateOnServer, which swaps in a fresh event before each join.
        /// </summary>
        private AutoResetEvent waiter = new AutoResetEvent(false);
        
        protected PropertyChangeObserver _changeObserver;
        protected bool _isBusy = false;
        protected string _loadingStatus;
        private bool _isAllowEditGeneratedData;
        protected IVariableResources _variableResources;
        protected IWcfFactory _wcfFactory;
        /// <summary>
        /// Filled by each Subscribe call in SubscribeEvents and drained by UnSubscribeEvents.
        /// </summary>
        protected IList<Action> _unSubscriptionActions = new List<Action>();

        protected ILoggerFacade _logger;

        /// <summary>
        /// Certificate passed to the reglament service to check or perform a join. Setup copies it
        /// from the company, and OnCompanyCertificateChanged replaces it.
        /// </summary>
        private System.Security.Cryptography.X509Certificates.X509Certificate2 _ceoCertificate;

        /// <summary>
        /// Constructor Unity uses. Dialog requests are created here, so they exist before a view
        /// binds to them; commands are registered last.
        /// </summary>
        [InjectionConstructorAttribute]
        public EdoCompanyEditViewModel(IEventAggregator eventAggregator, IEdoUoWService uowService, IEdoDalFacade dalFacade,
            IApplicationState appState, IViewModelErrorsInfo errorsInfo, IEdoSettingsService settingsService, IEdoReglamentService reglamentService,
            IHostContentFactory hostFactory, IRegionManager regionManager, IEdoConnectionImporter connectionImporter, IEdoActivitiesSet activitiesSet,
            IVariableResources variableResources, IEdoSyncService syncService, IWcfFactory wcfFactory, ILoggerFacade logger)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _appState = appState;
            _errorsInfo = errorsInfo;
            _settingsService = settingsService;
            _reglamentService = reglamentService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _activitiesSet = activitiesSet;
            _variableResources = variableResources;
            _syncService = syncService;
            _wcfFactory = wcfFactory;
            _logger = logger;
            _connectionImporter = connectionImporter;

            // By default, actions are sent through the shared UI dispatcher.
            _runInUI = (a) => UIThreadDispatcher.Instance.Invoke(a);

            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmYesNoDialog = new UserDialogRequest();
            AbonentRegistrationDialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            RegistrationErrorDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ConfigureCommands();
        }

        /// <summary>
        /// Same wiring as the injection constructor, except that the given runInUIAction replaces
        /// the dispatcher call used by UpdateConnection.
        /// </summary>
        public EdoCompanyEditViewModel(IEventAggregator eventAggregator, IEdoUoWService uowService, IEdoDalFacade dalFacade,
            IApplicationState appState, IViewModelErrorsInfo errorsInfo, IEdoSettingsService settingsService, IEdoReglamentService reglamentService,
            IHostContentFactory hostFactory, IRegionManager regionManager, IEdoConnectionImporter connectionImporter, IEdoActivitiesSet activitiesSet,
            IVariableResources variableResources, IEdoSyncService syncService, IWcfFactory wcfFactor, Action<Action> runInUIAction, ILoggerFacade logger
            ) :
            this(
                eventAggregator, uowService, dalFacade, appState, errorsInfo, settingsService, reglamentService, 
                hostFactory, regionManager, connectionImporter, activitiesSet, variableResources, syncService, wcfFactor, logger
            )
        {
            _runInUI = runInUIAction;
        }

        /// <summary>
        /// Получить/установить признак того, что ViewModel должна остаться в памяти для последующих возвращений
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                // Always false, so the view model is not kept for later returns.
                return false;
            }
        }

        /// <summary>
        /// The company must be stored before the connection is loaded or imported, because both
        /// paths read it. The events are published last, so the host gets callbacks that work on a
        /// ready connection.
        /// </summary>
        public void Setup(CompanyForEditLoadedEvent parameters)
        {
            _editableCompany = parameters.Company;
            _ceoCertificate = _editableCompany.CeoCertificate;
            IsReadOnly = parameters.IsReadOnly;
            IsAllowEditGeneratedData = parameters.IsAllowEditGeneratedData;
            if (parameters.IsImport)
            {
                // On import the parameters come from the importer's current activity instead of
                // the repository.
                var activity = _connectionImporter.ImportActivity as IEdoConnectionImportActivity;
                SetParamsImport(activity.EdoParams);
            }
            else
            {
                UpdateConnection();
            }

            RaisePropertyChanged(() => IsReadOnly);
            RaisePropertyChanged(() => IsUL);

            // Applies the initial registration permission; later changes arrive through
            // CanRegisterConnectionsChangedEvent.
            OnCanRegConnectionsChanged(parameters.CanRegistrateOnServer);

            // Hands the host's observer the eight connection properties whose changes it should
            // track.
            GetObsever(parameters.ChangeObserver);

            SubscribeEvents();
            PublishEvents();
        }

        #region Свойства

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public string LoadingStatus
        {
            get
            {
                return _loadingStatus;
            }
            set
            {
                _loadingStatus = value;
                RaisePropertyChanged(() => LoadingStatus);
            }
        }

        /// <summary>
        /// Read is null-safe through With. Write needs a connection. A new identifier resets the
        /// join state to false (not null), so a later true assignment to IsJoinToReglament runs the
        /// join flow.
        /// </summary>
        public virtual string AbonentIdentifire
        {
            get
            {
                return _editableConnection.With(c => c.AbonentIdentifier);
            }
            set
            {
                _editableConnection.AbonentIdentifier = value;
                RaisePropertyChanged(() => AbonentIdentifire);
                // False rather than null matters. In the IsJoinToReglament setter, a null state
                // takes the plain-assignment branch and a false state takes the join branch.
                _isJoinToReglament = false;
                RaisePropertyChanged(() => IsJoinToReglament);
                // Takes effect only while the identifier is non-blank, because the getter also
                // checks that.
                AllowJoinToReglament = true;
            }
        }

        public string AbonentEmail
        {
            get
            {
                return _editableConnection.With(c => c.Email);
            }
            set
            {
                _editableConnection.Email = value;
                RaisePropertyChanged(() => AbonentEmail);
            }
        }

        public string MainTaxCode
        {
            get
            {
                // Read is null-safe; write needs a connection.
                return _editableConnection?.MainTaxCode;
            }
            set
            {
                _editableConnection.MainTaxCode = value;
                RaisePropertyChanged(() => MainTaxCode);
            }
        }
        
        /// <summary>
        /// True only when the flag is set and the identifier is not blank. For example, flag true
        /// with identifier "   " gives false.
        /// </summary>
        public virtual bool AllowJoinToReglament
        {
            get
            {
                return _allowJoinToReglament && !AbonentIdentifire.IsNullEmptyOrWhiteSpace();
            }
            protected set
            {
                _allowJoinToReglament = value;
                RaisePropertyChanged(() => AllowJoinToReglament);
            }
        }

        public bool IsJoinToReglament
        {
            get
            {
                // An undecided state reads as not joined.
                return _isJoinToReglament ?? false;
            }
            set
            {
                // Undecided state: the value is stored as is and no service is called.
                // SetParamsImport relies on this after resetting the field to null.
                if (!_isJoinToReglament.HasValue)
                {
                    _isJoinToReglament = value;
                    RaisePropertyChanged(() => IsJoinToReglament);
                    AllowJoinToReglament = !value;
                    return;
                }

                try
                {
                    // Only a change from false to true goes on. Assigning false, or true while
                    // already true, returns without any change.
                    if (!value || _isJoinToReglament.Value)
                        return;
                    // The reglament service calls this with the rules text and a result callback.
                    // It opens a dialog host, navigates its region to the join view, and publishes
                    // the text and callback for that view.
                    Action<string, Action<bool>> showReglamentAction = (reglamentText, processJoinResult) =>
                    {
                        UIThreadDispatcher.Instance.Invoke(() =>
                        {
                            var host = _hostFactory.CreateHost();
                            DialogRequest.Raise(host);
                            _regionManager.RequestNavigate(host.RegionName, ViewNames.EdoJoinReglamentView);
                            var taskEvent = new DisplayEdoReglamentEvent { ReglamentText = reglamentText, JoinResultHandler = processJoinResult };
                            //Передать текст для отображения
                            _eventAggregator.GetEvent<DisplayEdoReglamentEvent>().Publish(taskEvent);
                        }, DispatcherPriority.Normal);
                    };

                    // Runs when the user answers the rules dialog. It stores the real result and
                    // releases a registration waiting in RegistrateOnServer.
                    Action<bool> onJoinedToReglament = joinResult =>
                    {
                        _isJoinToReglament = joinResult;
                        RaisePropertyChanged(() => IsJoinToReglament);
                        AllowJoinToReglament = !joinResult;
                        waiter.Set();
                    };
                    _reglamentService.JoinToReglament(_editableConnection, showReglamentAction, onJoinedToReglament, _ceoCertificate);
                    // True is stored as soon as the service call returns; onJoinedToReglament
                    // overwrites it with the user's answer when that arrives.
                    _isJoinToReglament = value;

                    RaisePropertyChanged(() => IsJoinToReglament);
                    AllowJoinToReglament = !value;
                }
                catch (Exception ex)
                {
                    // Closing the error dialog marks the connection not joined and allows another
                    // attempt.
                    var closeCommand = CommandInfo.GetInfo(
                        "utility:CloseCommand",
                        () =>
                        {
                            _isJoinToReglament = false;
                            RaisePropertyChanged(() => IsJoinToReglament);
                            AllowJoinToReglament = true;
                        });

                    // No join answer will come, so a registration waiting for one goes on.
                    waiter.Set();
                    ErrorDialog.Raise(ex.Message, closeCommand);
                }
            }
        }

        /// <summary>
        /// Does not raise change notification itself; UpdateView raises it.
        /// </summary>
        public bool AllowShare { get; set; }
        public bool IsCreateMode
        {
            get
            {
                return _isCreateMode;
            }
            set
            {
                _isCreateMode = value;
                RaisePropertyChanged(() => IsCreateMode);
            }
        }
        public bool ConnectionIsNeeded
        {
            get
            {
                return _connectionIsNeeded;
            }
            // Every assignment publishes ConnectionIsNeedChangedEvent with the current connection,
            // even if the value did not change.
            set
            {
                _connectionIsNeeded = value;
                RaisePropertyChanged(() => ConnectionIsNeeded);
                _eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>().Publish(new ConnectionIsNeedChangedEvent { IsShowView = value, Connection = _editableConnection });
            }
        }

        public virtual bool IsAllowEditGeneratedData
        {
            get
            {
                return _isAllowEditGeneratedData;
            }
            protected set
            {
                _isAllowEditGeneratedData = value;
                RaisePropertyChanged(() => IsAllowEditGeneratedData);
            }
        }

        /// <summary>
        /// Разрешова ли регистрация абонента на сервере
        /// </summary>
        public virtual bool CanRegistrateOnServer { get; private set; }

        /// <summary>
        /// Получает значения регистрирования подключения.
        /// </summary>
        public bool IsSuccessRegistration
        {
            get
            {
                // False when there is no connection.
                return _editableConnection?.ConnectionRegistered ?? false;
            }
        }

        public string StatusErrorText
        {
            // Prefers the stored additional message, and otherwise shows the text of
            // ConnectionStatus. Once a non-blank message is stored, it is shown until it is
            // overwritten.
            get
            {
                if (_editableConnection.IsNull())
                {
                    return String.Empty;
                }

                if (_editableConnection.AdditionalRegistrationMessage.IsNotNullEmptyOrWhiteSpace())
                {
                    return _editableConnection.AdditionalRegistrationMessage;
                }

                return ConnectionStatus.ToStringValue();
            }
            set
            {
                // A blank value stores the current status text instead. For example, with
                // ConnectionStatus NotPresentOnServer, assigning "" stores and shows that status's
                // text.
                _editableConnection.AdditionalRegistrationMessage = value.IsNullEmptyOrWhiteSpace()
                    ? ConnectionStatus.ToStringValue()
                    : value;
                RaisePropertyChanged(() => StatusErrorText);
            }
        }

        /// <summary>
        /// Paid packages minus sent packages, set by SetPackagesCount.
        /// </summary>
        public int RemainingPackagesCount { get; private set; }

        /// <summary>
        /// Raises no change notification; the view sees it through StatusErrorText.
        /// </summary>
        public CheckConnectionStatusEnum ConnectionStatus { get; set; }
        #endregion

        #region Диалоги
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public CanCloseUserDialogRequestt AbonentRegistrationDialogRequest { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest RegistrationErrorDialog { get; private set; }
        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ConfirmYesNoDialog { get; private set; }
        #endregion


        public bool IsReadOnly { get; private set; }
        public bool IsUL
        {
            get
            {
                // True only for the Organization taxpayer type; with no company it is false.
                return _editableCompany != null && _editableCompany.TaxpayerType == TaxpayerTypeEnum.Organization;
            }
        }

        public string ResponsibleFirstName
        {
            get
            {
                // Read is null-safe; write needs a connection. The same holds for the other two
                // responsible-person properties.
                return _editableConnection?.ResponsibleFirstName;
            }
            set
            {
                _editableConnection.ResponsibleFirstName = value;
                RaisePropertyChanged(() => ResponsibleFirstName);
            }
        }

        public string ResponsibleLastName
        {
            get
            {
                return _editableConnection?.ResponsibleLastName;
            }
            set
            {
                _editableConnection.ResponsibleLastName = value;
                RaisePropertyChanged(() => ResponsibleLastName);
            }
        }

        public string ResponsiblePatronymic
        {
            get
            {
                return _editableConnection?.ResponsiblePatronymic;
            }
            set
            {
                _editableConnection.ResponsiblePatronymic = value;
                RaisePropertyChanged(() => ResponsiblePatronymic);
            }
        }

        /// <summary>
        /// Gives the host editor the callbacks it runs during save, registration, validation and
        /// certificate changes; this view model does not call them itself.
        /// </summary>
        protected virtual void PublishEvents()
        {
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(new SetModuleEditingCompanyActionEvent()
            {
                ModuleType = ModuleType.Edo,
                SaveAction = RunConnectionSave,
                RegistrationAction = OnRegistrationStart,
                Validation = Validate,
                ChangeCertificateAction = OnCompanyCertificateChanged,
                RefreshCertOnServActions = RefreshCertOnServHandler,
            });
        }

        /// <summary>
        /// Each subscription records its unsubscribe action. Closing the company removes all of
        /// them, including the close subscription itself.
        /// </summary>
        protected virtual void SubscribeEvents()
        {
            // After a sync, the connection is reloaded from the repository and its join state is
            // queried again.
            _eventAggregator.GetEvent<SyncCompletedEvent>().Subscribe((x) => { UpdateConnection(); }, _unSubscriptionActions);

            _eventAggregator.GetEvent<IsAllowEditGeneratedDataChangedEvent>().Subscribe((canEditGeneratedData) =>
            {
                IsAllowEditGeneratedData = canEditGeneratedData;
            }, _unSubscriptionActions);

            _eventAggregator.GetEvent<CanRegisterConnectionsChangedEvent>()
                .Subscribe(OnCanRegConnectionsChanged, _unSubscriptionActions);

            _eventAggregator.GetEvent<CompanyClosedEvent>().Subscribe((x) =>
            {
                UnSubscribeEvents();
            }, _unSubscriptionActions);
        }

        /// <summary>
        /// Runs every recorded unsubscribe and clears the list, so a second call does nothing.
        /// </summary>
        protected virtual void UnSubscribeEvents()
        {
            _unSubscriptionActions.Foreach(UnsubAction => UnsubAction());
            _unSubscriptionActions.Clear();
        }

        /// <summary>
        /// Re-registers the connection on the server, using the company's current certificate
        /// thumbprint through RegistrateOnServer. Returns null when no connection is needed or the
        /// INN is empty. Otherwise it returns the resulting registered flag.
        /// </summary>
        protected bool? RefreshCertOnServHandler()
        {
            if (!ConnectionIsNeeded || _editableCompany.InnString.IsNullEmpty())
            {
                return null;
            }

            try
            {
                using (_wcfFactory.CreateInfoServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort,
                        _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort).Proxy)
                {
                    var isUL = _editableCompany.TaxpayerType == TaxpayerTypeEnum.Organization;
                    // Needs a main tax code, and for organizations also a main KPP. For example,
                    // an individual with a tax code and no KPP is registered, while an
                    // organization with an empty KPP gets the error branch.
                    if (!MainTaxCode.IsNullEmpty() && (!isUL || !_editableCompany.Codes.MainKpp.IsNullEmpty()))
                    {
                        var (result, status) = RegistrateOnServer(_editableConnection, MainTaxCode, _editableCompany.Codes.MainKpp);
                        _editableConnection.ConnectionRegistered = result;
                        // On success the message is usually empty, so the StatusErrorText setter
                        // falls back to the status text.
                        StatusErrorText = status;
                    }
                    else
                    {
                        var errorMessage = "ЭДО. Неудалось заменить сертификат на сервере т.к. не был выбран главный маршрут ФНС";
                        _editableConnection.ConnectionRegistered = false;
                        StatusErrorText = errorMessage;
                        _logger.Log(
                            errorMessage,
                            Category.Info, Priority.Medium
                        );
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the proxy failing to open, marks the connection not
                // registered and shows the exception message.
                _editableConnection.ConnectionRegistered = false;
                StatusErrorText = ex.Message;
                _logger.Log(
                    $"ЭДО. Неудалось заменить сертификат на ТС: {ex.FullMessage()}",
                    Category.Exception, Priority.Medium
                );
            }
            finally
            {
                // Raised on every path, so the view refreshes its registered state.
                RaisePropertyChanged(() => IsSuccessRegistration);
            }
            return _editableConnection.ConnectionRegistered;
        }
        

        #region Хэндлеры обработки нажатия на кнопки

        /// <summary>
        /// Обработчик регистрации абонента собятия ConnectionNeedsChanged. Обарабатывает подключение и регистрацию абонента на сервер.
        /// </summary>
        protected bool? OnRegistrationStart()
        {
            // Runs only for a new connection, and only when it is needed, the server allows
            // registration and the INN is not blank. Otherwise it returns null to mean the step
            // was skipped.
            if (!ConnectionIsNeeded || !CanRegistrateOnServer || !IsCreateMode || _editableCompany.InnString.IsNullEmptyOrWhiteSpace())
            {
                return null;
            }
            try
            {
                using (_wcfFactory.CreateInfoServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort , 
                        _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort).Proxy)
                {
                    var isUL = _editableCompany.TaxpayerType == TaxpayerTypeEnum.Organization;
                    // Whitespace-only values count as missing here, unlike the IsNullEmpty checks
                    // in RefreshCertOnServHandler and UpdateStatus.
                    if (MainTaxCode.IsNullEmptyOrWhiteSpace() ||
                        (isUL && _editableCompany.Codes.MainKpp.IsNullEmptyOrWhiteSpace()))
                    {
                        ConnectionStatus = CheckConnectionStatusEnum.NotAllowedRegister;
                        StatusErrorText = "Для регистрации в ЭДО необхоимо правильно заполнить параметры ФНС.";
                    }
                    else
                    {
                        // This call can block until the user answers the rules dialog.
                        var (success, message) = RegistrateOnServer(_editableConnection, MainTaxCode, _editableCompany.Codes.MainKpp);
                    
                        if (success)
                        {
                            ConnectionStatus = CheckConnectionStatusEnum.HasTheSameOnServer;
                            _editableConnection.ConnectionRegistered = true;
                        }
                        else
                        {
                            _editableConnection.ConnectionRegistered = false;
                            ConnectionStatus = CheckConnectionStatusEnum.ErrorRegistration;
                            StatusErrorText = message;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A thrown error gets the same status as missing tax parameters, with the
                // exception message as the text.
                ConnectionStatus = CheckConnectionStatusEnum.NotAllowedRegister;
                _editableConnection.ConnectionRegistered = false;
                StatusErrorText = ex.Message;
                _logger.Log(
                    $"Ошибка регистрации ЭДО: {ex.FullMessage()}",
                    Category.Exception, Priority.Medium
                );
            }

            RaisePropertyChanged(() => IsSuccessRegistration);
            return _editableConnection.ConnectionRegistered;
        }

        /// <summary>
        /// Регистрирует наблюдателя.
        /// </summary>
        protected virtual void GetObsever(PropertyChangeObserver changeObserver)
        {
            _changeObserver = changeObserver;
            _changeObserver.Create(() => AbonentIdentifire);
            _changeObserver.Create(() => AbonentEmail);
            _changeObserver.Create(() => MainTaxCode);
            _changeObserver.Create(() => AllowJoinToReglament);
            _changeObserver.Create(() => StatusErrorText);
            _changeObserver.Create(() => ResponsibleFirstName);
            _changeObserver.Create(() => ResponsibleLastName);
            _changeObserver.Create(() => ResponsiblePatronymic);
        }

        /// <summary>
        /// Join state is checked against a certificate, so a new certificate triggers a fresh query
        /// of the reglament service.
        /// </summary>
        protected void OnCompanyCertificateChanged(X509Certificate2 ceoCertificate)
        {
            _ceoCertificate = ceoCertificate;
            GetCanJoinToReglament();
        }

        private void OnCanRegConnectionsChanged(bool canRegistrate)
        {
            CanRegistrateOnServer = canRegistrate;
            RaisePropertyChanged(() => CanRegistrateOnServer);
        }

        /// <summary>
        /// Loads the company's first available connection, together with all available connections
        /// for the email check. With none found, it creates an unsaved connection in create mode.
        /// Otherwise it enters edit mode and queries join state, package count and share permission
        /// from the services.
        /// </summary>
        protected virtual void UpdateConnection()
        {
            IsBusy = true;
            LoadingStatus = string.Empty;
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ChangeTracking))
            {
                var p = new EdoConnectionQueryParam
                {
                    CompanyIdentifiers = new[] { _editableCompany.Identifier },
                    IsAvailable = true
                };
                _editableConnection = _dalFacade.Repositories.ConnectionRepository.Query(p).FirstOrDefault();

                var query0 = new EdoConnectionQueryParam { IsAvailable = true };
                _allConnections = _dalFacade.Repositories.ConnectionRepository.Query(query0).ToList();
            }
            // Reset to undecided, so the next assignment of IsJoinToReglament is stored without
            // running the join flow.
            _isJoinToReglament = null;
            if (_editableConnection.IsNull())
            {
                // Created outside the unit-of-work scope; it is written to the repository only by
                // RunConnectionSave.
                _editableConnection =
                    _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(_editableCompany).Done();
                ConnectionIsNeeded = false;
                IsCreateMode = true;
            }
            else
            {
                ConnectionIsNeeded = true;
                // The setter has already raised this notification; it is raised again through
                // _runInUI.
                _runInUI(
                    () =>
                    {
                        RaisePropertyChanged(() => ConnectionIsNeeded);
                    });

                IsCreateMode = false;

                // Status text shown while the reglament and package queries below run.
                LoadingStatus = Text.ProcessingReglamentJoinRequest;
                GetCanJoinToReglament();
                SetPackagesCount();

                AllowShare = _reglamentService.IsAllowShare(_editableConnection);
            }

            // Published again with the final state; the ConnectionIsNeeded setter above has
            // already published once.
            _eventAggregator.GetEvent<ConnectionIsNeedChangedEvent>().Publish(new ConnectionIsNeedChangedEvent { IsShowView = _connectionIsNeeded, Connection = _editableConnection });

            UpdateView();

            // Status comes only from the stored registered flag, with no server query;
            // UpdateStatus does the server check.
            ConnectionStatus = _editableConnection.ConnectionRegistered
                ? CheckConnectionStatusEnum.HasTheSameOnServer
                : CheckConnectionStatusEnum.None;

            IsBusy = false;
        }

        protected virtual void ConfigureCommands()
        {
            // Command names the view binds to; each maps to a handler below.
            _commands["RemoveConnection"] = new DelegateCommand(RemoveConnectionHandle);
            _commands["UpdateStatus"] = new DelegateCommand(UpdateStatus);
        }

        /// <summary>
        /// Does not delete anything itself. It only clears ConnectionIsNeeded, and
        /// RunConnectionSave later deletes the connection. This is allowed only when no document
        /// references the connection's identifier.
        /// </summary>
        protected virtual void RemoveConnectionHandle()
        {
            using (_uowService.GetReadonlyScope())
            {
                if (_dalFacade.Repositories.DocumentRepository.QueryCount(new EdoDocumentQueryParam { RelatedConnectionsIdentifiers = new List<string> { _editableConnection.Identifier.ToString() } }) <= 0)
                {
                    ConnectionIsNeeded = false;
                    IsCreateMode = true;
                }
                else
                {
                    ErrorDialog.Raise("Для этой компании есть документы ЭДО, удаление невозможно");
                }
            }
        }

        /// <summary>
        /// Checks the server by INN. The registered flag is cleared first and set again only for
        /// exactly one abonent whose thumbprint, identifier and email all match. Zero matches gives
        /// NotPresentOnServer, more than one gives HaveMoreThanOne, and any exception gives
        /// NotAllowedRegister.
        /// </summary>
        protected void UpdateStatus()
        {
            if (!ConnectionIsNeeded || _editableCompany.InnString.IsNullEmpty())
            {
                return;
            }
            try
            {
                using (InfoService.InfoServiceClient client =
                    _wcfFactory.CreateInfoServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort).Proxy)
                {
                    _editableConnection.ConnectionRegistered = false;
                    var edoAbonents = client.SearchEdoAbonent(_editableCompany.InnString);
                    var queryResult = edoAbonents.Abonents;
                    if (queryResult.Length == 0)
                        ConnectionStatus = CheckConnectionStatusEnum.NotPresentOnServer;

                    if (queryResult.Count() > 1)
                        ConnectionStatus = CheckConnectionStatusEnum.HaveMoreThanOne;

                    if (queryResult.Count() == 1)
                    {
                        // Thumbprints are compared without regard to letter case.
                        if (_editableCompany.CeoCertificateThumbprint.ToLower() == queryResult[0].CertificateThumbprint.ToLower())
                        {
                            if (GetIsEqualWithAbonent(queryResult[0]))
                            {
                                ConnectionStatus = CheckConnectionStatusEnum.HasTheSameOnServer;
                                _editableConnection.ConnectionRegistered = true;
                            }
                            else
                            {
                                ConnectionStatus = CheckConnectionStatusEnum.HasWithDifferencesOnServer;
                            }
                        }
                        else
                        {
                            ConnectionStatus = CheckConnectionStatusEnum.HasForOtherCertificate;
                        }
                    }
                }
            }
            catch (Exception)
            {
                ConnectionStatus = CheckConnectionStatusEnum.NotAllowedRegister;
            }

            // Stores the status text as the additional message, so it replaces any earlier
            // registration message.
            StatusErrorText = ConnectionStatus.ToStringValue();
            RaisePropertyChanged(() => IsSuccessRegistration);
        }

        /// <summary>
        /// Returns null when no connection is needed, and otherwise true only when no errors
        /// remain. UpdateView clears old errors first. When the server can register, a blank email
        /// or identifier is not an error, because registration fills them in.
        /// </summary>
        protected virtual bool? Validate()
        {
            UpdateView();
            if (ConnectionIsNeeded)
            {
                var hasErrorEmail = false;
                var validationResult = Microsoft.Practices.EnterpriseLibrary.Validation.Validation.Validate(_editableConnection);
                if (CanRegistrateOnServer && AbonentEmail.IsNullEmptyOrWhiteSpace())
                {
                    // FindAll with Ignore keeps only the results that do not carry this tag.
                    validationResult = validationResult.FindAll(TagFilter.Ignore, "Email");
                }
                if (CanRegistrateOnServer && AbonentIdentifire.IsNullEmptyOrWhiteSpace())
                {
                    validationResult = validationResult.FindAll(TagFilter.Ignore, "AbonentIdentifierNotNull");
                    validationResult = validationResult.FindAll(TagFilter.Ignore, "AbonentIdentifierLength");
                }


                if (!validationResult.IsValid)
                {
                    if (validationResult.GetValidationResultsFor(() => _editableConnection.AbonentIdentifier).Any())
                    {
                        _errorsInfo[() => AbonentIdentifire] = Text.AbonentIdentifireErrro;
                    }
                    hasErrorEmail = validationResult.GetValidationResultsFor(() => _editableConnection.Email).Any();
                    if (hasErrorEmail)
                    {
                        _errorsInfo[() => AbonentEmail] = LANBEREL.Resources.Infrastructure.Text.WrongEmail;
                    }
                }

                // Skipped when the email already failed validation. For example, if one other
                // connection has the same email, the count is 1 and a duplicate error is set.
                if (!hasErrorEmail && _allConnections.Where(c => c.Identifier != _editableConnection.Identifier).Count(e => e.Email == AbonentEmail) >= 1)
                {
                    _errorsInfo[() => AbonentEmail] = LANBEREL.Resources.Common.Text.DuplicateEmail;
                }

                // When the server cannot register but identifier and email are filled and the
                // rules are not joined, the user must confirm saving. OK disables mail exchange.
                // Cancel or Close records an error, so Error is no longer empty.
                if (!CanRegistrateOnServer && !AbonentIdentifire.IsNullEmptyOrWhiteSpace() && !AbonentEmail.IsNullEmptyOrWhiteSpace() && !IsJoinToReglament)
                {
                    // A local event, separate from the registration waiter field.
                    AutoResetEvent waiter = new AutoResetEvent(false);
                    UIThreadDispatcher.Instance.Invoke(() =>
                    {
                        //Диалог подтверждения регистрации
                        ConfirmYesNoDialog.Raise("Регламент ЭДО не подписан. Если продолжить сохранение без подписания, то обмен сообщениями ЭДО будет недоступен. Продолжить?",
                            CommandInfo.GetInfo("utility:OKCommand",
                                () =>
                                {
                                    _editableConnection.CanExchangeMail = false;
                                    _eventAggregator.GetEvent<SetCanSendExchangeEvent>().Publish(_editableConnection.CanExchangeMail);
                                    waiter.Set();
                                }),
                            CommandInfo.GetInfo("utility:CancelCommand",
                                () =>
                                {
                                    _errorsInfo[() => IsJoinToReglament] = Text.ErrConnectionMustBeJoinedToReglament;
                                    waiter.Set();
                                }),
                            CommandInfo.GetInfo("utility:CloseCommand",
                                () =>
                                {
                                    _errorsInfo[() => IsJoinToReglament] = Text.ErrConnectionMustBeJoinedToReglament;
                                    waiter.Set();
                                }));
                    }, DispatcherPriority.Normal);

                    // Blocks until one of the three dialog commands runs.
                    waiter.WaitOne();
                }

                RaisePropertyChanged(() => AbonentIdentifire);
                RaisePropertyChanged(() => AbonentEmail);
                RaisePropertyChanged(() => IsJoinToReglament);
                // Error is read after the checks above have written their field errors.
                return string.IsNullOrEmpty(Error);
            }

            return null;

        }

        #endregion

        /// <summary>
        /// Returns without any change when the import carries an error. Otherwise it applies the
        /// imported email, identifier and certificate, and marks the connection as needed.
        /// </summary>
        protected void SetParamsImport(EdoConnectionParams connectionParams)
        {
            if (connectionParams.HasError)
            {
                return;
            }

            if (_editableConnection.IsNull())
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ChangeTracking))
                {
                    // Reached on the Setup import path, which does not load an existing connection
                    // first.
                    _editableConnection = _dalFacade.Repositories.ConnectionRepository.CreateNew().ForCompany(_editableCompany).Done();
                }
            }
            _editableConnection.Email = connectionParams.Email;
            _editableConnection.AbonentIdentifier = connectionParams.AbonentIdentifier;
            _editableConnection.Company.CeoCertificate = connectionParams.Certificate;

            ConnectionIsNeeded = true;

            _isJoinToReglament = null;
            // Because of the null reset just above, the service answer is stored directly and no
            // join dialog is opened.
            IsJoinToReglament = _reglamentService.IsJoinedToReglament(_editableConnection, _ceoCertificate);
            AllowShare = _reglamentService.IsAllowShare(_editableConnection);
            UpdateView();
        }

        /// <summary>
        /// Shows a registration error but still goes on saving. A connection no longer needed is
        /// deleted, and a needed one is saved only when both email and identifier are filled.
        /// Afterwards it syncs, updates the client type on the server and sends the parameters to
        /// the reglament service.
        /// </summary>
        protected virtual void RunConnectionSave()
        {
            if (ConnectionIsNeeded && CanRegistrateOnServer && !IsSuccessRegistration)
            {
                UIThreadDispatcher.Instance.Invoke(() =>
                {
                    RegistrationErrorDialog.Raise("Произошла ошибка при регистрации абонента ЭДО на сервере");
                }, DispatcherPriority.Normal);
            }
            using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ChangeTracking))
            {
                if (!ConnectionIsNeeded)
                {
                    _dalFacade.Repositories.ConnectionRepository.Delete(_editableConnection);
                }
                else
                {
                    // If either field is blank, nothing is written, but the scope still commits.
                    if (!AbonentEmail.IsNullEmptyOrWhiteSpace() && !AbonentIdentifire.IsNullEmptyOrWhiteSpace())
                    {
                        _dalFacade.Repositories.ConnectionRepository.Save(_editableConnection);
                    }
                }
                scope.Commit();
            }

            if (_editableConnection.Company.IsAllowSync)
            {
                _syncService.SyncContractingPartiesBetweenAccounts(_editableConnection);
            }

            if (ConnectionIsNeeded && !AbonentEmail.IsNullEmptyOrWhiteSpace())
            {
                SetClientTypeOnServer();
            }

            if (ConnectionIsNeeded)
            {
                _reglamentService.ChangeParams(_editableConnection, _editableCompany, AllowShare);
            }
        }

        /// <summary>
        /// Sends the email to the abonent registration service. Failures are logged and shown in a
        /// dialog, not rethrown, so the save still completes.
        /// </summary>
        private void SetClientTypeOnServer()
        {
            try
            {
                using (AbonentRegServiceClient client = CreateAbonentRegServiceProxy())
                {
                    client.SetFEOwner(AbonentEmail);
                }
            }
            catch (Exception ex)
            {
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
                UIThreadDispatcher.Instance.Invoke(() =>
                {
                    ErrorDialog.Raise($"Произошла ошибка при обновлении абонента {AbonentEmail} на транспортном сервере");
                }, DispatcherPriority.Normal);
                return;
            }
        }

        /// <summary>
        /// Runs the settings update activity first. It then opens a proxy on the primary host only,
        /// identified by the CEO thumbprint and the exchange thumbprint from the
        /// "Edo:PostServerExchangeThumbprint" setting.
        /// </summary>
        private AbonentRegServiceClient CreateAbonentRegServiceProxy()
        {
            _activitiesSet.GetUpdateSpecopSettingsActivity(UpdateMode.Update).Run(new ProgressReportBackground());

            var thumbPrint = _editableCompany.CeoCertificateThumbprint;
            var exChangeThumbprint = _settingsService.GetSetting<string>("Edo:PostServerExchangeThumbprint");
            return _wcfFactory.CreateAbonentRegServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort, thumbPrint, exChangeThumbprint, false, LANBEREL.InfoServiceProxy.AbonentRegService.CERepEntityType.EDO).Proxy;
        }

        /// <summary>
        /// Returns the server's success flag and error message. Any exception returns false with
        /// the exception message. On success it applies the returned email and identifier, and
        /// joins the rules when that is still possible.
        /// </summary>
        private (bool Status, string AdditionalMessage) RegistrateOnServer(IConnection connection, string mainTaxCode, string mainKpp)
        {
            try
            {
                using (AbonentRegServiceClient client = CreateAbonentRegServiceProxy())
                {
                    //Начало регистрации
                    _logger.Log(
                        "Начало регистрации подключения ЭДО",
                        Category.Info, Priority.Medium
                    );
                    EdoRegData req = FillRegInformation(connection, mainTaxCode, mainKpp);
                    EdoRegResult res = client.RegisterEdoAbonent(req);

                    if (res.IsSuccess)
                    {
                        // Assigning the identifier resets the join state to false. That lets
                        // IsJoinToReglament = true below run the join flow instead of a plain
                        // assignment.
                        this.AbonentEmail = res.Email;
                        this.AbonentIdentifire = res.AbonentIdentifier;

                        // A new event is created before the join, so a signal left over from an
                        // earlier join cannot release the wait. If joining is still possible, this
                        // thread blocks until the user answers the rules dialog or the join fails,
                        // so it must not be the UI thread.
                        waiter = new AutoResetEvent(false);
                        // Overwrites the join state with the service answer. If the connection is
                        // already joined, or the identifier is blank, this returns false and no
                        // wait happens.
                        if (GetCanJoinToReglament())
                        {
                            IsJoinToReglament = true;
                            waiter.WaitOne();
                        }
                        
                        _logger.Log(
                            "Регистрация ЭДО прошла успешно",
                            Category.Info, Priority.Medium
                        );
                    }
                    else
                    {
                        _logger.Log(
                            $"Произошла ошибка при регистрации ЭДО: {res.ErrorMessage}",
                            Category.Exception, Priority.Medium
                        );
                    }

                    // The message returned by the server is passed on even when registration
                    // succeeded.
                    return (res.IsSuccess, res.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                _logger.Log(
                    "Произошла ошибка при регистрации абонента ЭДО: - " + ex.FullMessage(),
                    Category.Exception, Priority.Medium
                );
                return (false, ex.Message);
            }

        }

        /// <summary>
        /// Asks the reglament service whether the connection is joined with the current
        /// certificate. It returns whether joining is still possible, which also needs a non-blank
        /// identifier.
        /// </summary>
        private bool GetCanJoinToReglament()
        {
            _isJoinToReglament = _reglamentService.IsJoinedToReglament(_editableConnection, _ceoCertificate);
            RaisePropertyChanged(() => IsJoinToReglament);
            AllowJoinToReglament = !IsJoinToReglament;
            return AllowJoinToReglament;
        }

        /// <summary>
        /// Matches thumbprint, identifier and email without regard to case. A blank local
        /// identifier or email never matches.
        /// </summary>
        private bool GetIsEqualWithAbonent(InfoService.EdoAbonentInfo edoAbonentInfo)
        {
            if (edoAbonentInfo.CertificateThumbprint.ToLower() != _editableCompany.CeoCertificateThumbprint.ToLower())
            {
                return false;
            }
            if (AbonentIdentifire.IsNullEmpty() || AbonentIdentifire.ToLower() != edoAbonentInfo.AbonentIdentifier.ToLower())
            {
                return false;
            }
            if (AbonentEmail.IsNullEmpty() || edoAbonentInfo.Email.ToLower() != AbonentEmail.ToLower())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the registration request from the company. Blank name parts are sent as null, and
        /// every address field is null when the company has no address.
        /// </summary>
        private EdoRegData FillRegInformation(IConnection connection, string mainTaxCode, string mainKpp)
        {

            EdoRegData req = new EdoRegData()
            {
                Inn = _editableCompany.InnString,
                Ogrn = _editableCompany.OgrnString,
                OrgName = _editableCompany.Title,
                //Подписант
                FirstName = (_editableCompany.FirstName.IsNullEmptyOrWhiteSpace()) ? null : _editableCompany.FirstName,
                Patronymic = (_editableCompany.MiddleName.IsNullEmptyOrWhiteSpace()) ? null : _editableCompany.MiddleName,
                SurName = (_editableCompany.LastName.IsNullEmptyOrWhiteSpace()) ? null : _editableCompany.LastName,
                MainKpp = mainKpp,
                MainTaxCode = mainTaxCode,
                //Адрес
                RegionCode = _editableCompany.Address.IsNotNull() ? _editableCompany.Address.RegionCode : null,
                City = _editableCompany.Address.IsNotNull() ? _editableCompany.Address.City : null,
                District = _editableCompany.Address.IsNotNull() ? _editableCompany.Address.Region : null,
                House = _editableCompany.Address.IsNotNull() ? _editableCompany.Address.House : null,
                Housing = _editableCompany.Address.IsNotNull() ? _editableCompany.Address.Housing : null,
                Locality = _editableCompany.Address.IsNotNull() ? _editableCompany.Address.Locality : null,
                Street = _editableCompany.Address.IsNotNull() ? _editableCompany.Address.Street : null,
                Office = _editableCompany.Address.IsNotNull() ? _editableCompany.Address.Office : null,
                PostCode = _editableCompany.Address.IsNotNull() ? _editableCompany.Address.Postcode : null
            };

            return req;
        }

        /// <summary>
        /// Clears the errors of six properties and raises change notifications for ten, so the
        /// bindings read the current connection again.
        /// </summary>
        protected void UpdateView()
        {
            _errorsInfo.ClearDataFor(() => AbonentIdentifire);
            _errorsInfo.ClearDataFor(() => AbonentEmail);
            _errorsInfo.ClearDataFor(() => MainTaxCode);
            _errorsInfo.ClearDataFor(() => IsJoinToReglament);
            _errorsInfo.ClearDataFor(() => IsSuccessRegistration);
            _errorsInfo.ClearDataFor(() => StatusErrorText);

            RaisePropertyChanged(() => AbonentIdentifire);
            RaisePropertyChanged(() => AbonentEmail);
            RaisePropertyChanged(() => MainTaxCode);
            RaisePropertyChanged(() => IsJoinToReglament);
            RaisePropertyChanged(() => IsSuccessRegistration);
            RaisePropertyChanged(() => StatusErrorText);
            RaisePropertyChanged(() => AllowShare);
            RaisePropertyChanged(() => ResponsiblePatronymic);
            RaisePropertyChanged(() => ResponsibleLastName);
            RaisePropertyChanged(() => ResponsibleFirstName);
        }

        /// <summary>
        /// For example, 10 paid and 3 sent packages give 7. A null reply counts as an error. Any
        /// failure is only logged, and the previous count stays.
        /// </summary>
        private void SetPackagesCount()
        {
            try
            {
                using (IWCFProxyHelper<EDOServiceClient, IEDOService> helper
                    = _wcfFactory.CreateEDOServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort, _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort))
                {
                    var packages = helper.Proxy.GetAbonentEdoPackagesInfo(_editableConnection.AbonentIdentifier);
                    if (packages == null)
                    {
                        throw new Exception("Сервер не вернул информацию о пакетах абонента");
                    }
                    RemainingPackagesCount = packages.CountPaidPackages - packages.CountSendedPackages;
                    RaisePropertyChanged(() => RemainingPackagesCount);
                }
            }
            catch (Exception ex)
            {
                _logger.Log(
                    $"Ошибка получения оплаченных пакетов ЭДО: {ex.FullMessage()}",
                    Category.Exception, Priority.Medium
                );
            }
        }
        #region IDataErrorInfo members

        /// <summary>
        /// Aggregate error text from _errorsInfo; Validate treats an empty value as valid.
        /// </summary>
        public string Error
        {
            get
            {
                return _errorsInfo.Error;
            }
        }

        /// <summary>
        /// Error text for one bound property, as set by Validate.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return _errorsInfo[columnName];
            }
        }

        #endregion
    }
#pragma warning restore 1591
}
