/*
 * Drives the page for creating and editing a company. When a CompanyEditEvent arrives it loads the
 * company into _targetCompany, exposes the company's fields as bindable properties, validates them
 * and saves the company on a background thread. Loading takes one of five paths (new, import,
 * sync, self-registration, edit) and then publishes CompanyForEditLoadedEvent. Per-module tabs
 * (ModuleCompanyPart) answer by registering save, registration, certificate and validation
 * callbacks through SetModuleEditingCompanyActionEvent. Saving runs validation, the module
 * registration callbacks, the repository save, tax params and the module save callbacks, then
 * optional server synchronization, and sends every dialog back through _runInUIAction. Because the
 * page is kept alive and reused, OnNavigatedTo resets the shared state (_changeObserver,
 * _errorsInfo flags, the _companyParts callbacks) before the next company is loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using TORDALOR.Crypto;
using TORDALOR.Utility.Common.Archiving;
using TORDALOR.Utility.Misc;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Wizard;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.CommonTypes;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.UI;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.Module.Views.Companies;
using LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract;
using LANBEREL.Infrastructure.Module.Views.Companies.Utility;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.PrintDocuments.PDFService;
using LANBEREL.Resources.Common;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using XmlReader = System.Xml.XmlReader;
using Text = LANBEREL.Resources.Infrastructure.Text;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Модель представления формы создания и редактирования компании
    /// </summary>
    internal class EditCompanyViewModel: DelayBusyViewModel, IEditCompanyViewModel, IRegionMemberLifetime, INavigationAware, IConfirmNavigationRequest, IDataErrorInfo, IWeakEventListener
    {

        /// <summary>
        /// Период отображения елапсед реалтайм обращения к серверу
        /// </summary>
        public const int ElapsedTimeReportingPeriod_Miliseconds = 300;

        /// <summary>
        /// Время ожидания сервера при запросе выписок ЕГРЮЛ
        /// </summary>
        public const int EgrulStatementWaitingTimeout = 60;

        #region Поля

        /// <summary>
        /// Source of the settings this page reads: the sync server host, the analysis-page flag,
        /// CE-rep mode, the migration tab switch, the server hosts and ports, and the identifier of
        /// the company used for EGRUL certificates. Every property here reads its value at the
        /// moment of access instead of caching it.
        /// </summary>
        private IApplicationSettingsService _settings;
        private IPageNavigationDispatcher _pagenavigationDispatcher;
        private IRegionNavigationService _navigationService;
        private IRegionManager _regionManager;
        private IEventAggregator _eventAggregator;
        private IInfrastructureDalFacade _dalFacade;
        private IInfrastructureUoWService _uowService;
        /// <summary>
        /// Shared application state. Its CompaniesAvailableForCurrentUser list gets the saved
        /// company swapped in after each successful save, and UpdateAllRepresentedCertHandle scans
        /// it to find the companies represented by the current one.
        /// </summary>
        private LANBEREL.Infrastructure.Interface.Entities.IApplicationState _appState;
        private IInnFactory _innFactory;
        private IOgrnFactory _ogrnFactory;
        private ICertificateBoxFactory _certBoxFactory;
        private IHostContentFactory _hostFactory;
        private IInfrastructureActivitiesSet _activitiesSet;
        private ISyncService _syncService;
        private ILoggerFacade _logger;
        private readonly IPdfService _pdfService;
        private readonly IArchiver _archiver;
        private readonly IUserHistoryService _userHistoryService;
        private readonly ICountryRegionsRepository _countryRegionsRepository;
        private readonly IVariableResources _variableResources;
        /// <summary>
        /// Runs a delegate on the UI thread. The save thread, RunBusy bodies and event handlers
        /// route every dialog and most property notifications through it, so code off the UI thread
        /// should use it for anything bound to the view.
        /// </summary>
        private Action<Action> _runInUIAction;
        /// <summary>
        /// Backing field of Mode. RunSaveCompany reads it directly when deciding between
        /// certificate refresh and registration, and the Mode property when writing history.
        /// </summary>
        private WorkMode _mode;
        /// <summary>
        /// The company being edited. It is set only by OnCompanySetOrCreateHandler and the
        /// Configure* methods. Most property setters dereference it without a null check, so they
        /// assume a company has been loaded.
        /// </summary>
        private ICompany _targetCompany;
        /// <summary>
        /// Callback supplied with the CompanyEditEvent. When it is set, NavigateGoBack calls it
        /// instead of using the navigation journal.
        /// </summary>
        private Action _closeCallback;
        /// <summary>
        /// Holds per-property validation messages served through IDataErrorInfo. It is shared with
        /// every BankRequisitesAdapter created here, and CommonCompanyValidate clears it before
        /// each validation.
        /// </summary>
        private IViewModelErrorsInfo _errorsInfo;
        /// <summary>
        /// Set only after the user opens the reporting settings dialog. RunSaveCompany then saves
        /// _taxParams through it, and skips that step while it is still null.
        /// </summary>
        private ICompanyReportingSettingsViewModel _reportingSettingsViewModel;
        private string _Errors;
        private bool _typeHasEmployees;
        /// <summary>
        /// INN and OGRN are kept in fields as well as on the entity. ConfirmChangesHandler copies
        /// these fields back to the entity before saving, and RaiseCompanyType relies on re-setting
        /// them to refresh the bindings.
        /// </summary>
        private string _innString;
        private string _ogrnString;
        /// <summary>
        /// Tracks the properties registered in SetupObserver and SetupCertificateBox, plus whatever
        /// modules register through CompanyForEditLoadedEvent. HasBeenChenged reads it, and
        /// RunSaveCompany resets it once the save starts.
        /// </summary>
        private PropertyChangeObserver _changeObserver;
        /// <summary>
        /// The running save, kept so that OnNavigatedFrom and the finalizer can abort it if it is
        /// still alive.
        /// </summary>
        private Thread _saveCompanyThread;
        /// <summary>
        /// Set by OffSync. It asks the next save to remove the company's account from the sync
        /// server, and it is cleared when sync is enabled again or the removal succeeds.
        /// </summary>
        private bool _isSyncDisabled;
        /// <summary>
        /// Candidate representatives for a represented company. OnNavigatedTo resets it to an empty
        /// list so the RepresentedBy getter can always query it.
        /// </summary>
        private IEnumerable<ICompany> _representatives;
        private IDictionaryViewModelFactory _dictionaryViewModelFactory;
        private IDictionaryViewModel _dictionaryOKTMOViewModel;
        private IDictionaryViewModel _dictionaryOKVEDViewModel;
        private IDictionaryViewModel _dictionaryOKATOViewModel;
        private IAddressBoxViewModelFactory _addressBoxFactory;
        private IInfrastructureActivitiesSet _activityFactory;
        /// <summary>
        /// True once the chosen CEO certificate's thumbprint differs from the one stored on the
        /// entity. In edit mode it makes the save refresh certificates on the server instead of
        /// registering. It also triggers the analysis update before saving.
        /// </summary>
        private bool _isCertChanged;
        /// <summary>
        /// True when the company came from an import without self-registration. While it is set,
        /// certificate changes do not re-query the server for registration rights.
        /// </summary>
        private bool _isImportMode;
        private bool _isSelfRegistrationMode;
        /// <summary>
        /// Decides whether a save runs the module registration or certificate refresh callbacks. It
        /// also makes ValidateCompany demand a filled address.
        /// </summary>
        private bool _canUserRegistrateConnections;
        private bool _isAllowEditGeneratedData;
        private IWcfFactory _wcfFactory;
        private ObservableCollection<IBankRequisitesAdapter> _bankRequisites;
        private IEnumerable<ICompanyGroup> _companyGroups;
        private ICompanyGroup _selectedGroup;
        /// <summary>
        /// The stored thumbprint, recorded when the certificate box is filled and again after each
        /// save.
        /// </summary>
        private string oldCertThumbprint;
        /// <summary>
        /// All 17 tab and part objects created in SetParts. Selection, visibility refresh and
        /// module callback lookup all iterate over this array.
        /// </summary>
        private IEnumerable<CompanyPart> _companyParts;
        /// <summary>
        /// Starts as an empty entity so the reporting settings dialog has an object even before a
        /// company is loaded. Each load path replaces it with params tied to the company.
        /// </summary>
        private ITaxParams _taxParams = new TaxParamsEntity();

        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор модели представления формы создания и редактирования компании
        /// </summary>
        /// <param name="regionManager">Менеджер регонов</param>
        /// <param name="eventAggregator">Агрегатор событий</param>
        /// <param name="uowService">Сервис для UoW</param>
        /// <param name="dalFacade">Фасад DAL'я</param>
        /// <param name="innFactory">Фабрика ИНН</param>
        /// <param name="ogrnFactory">Фабрика ОГРН</param>
        /// <param name="certBoxFactory">Фабрика для создания управляющих "контейнеров сертификата"</param>
        /// <param name="hostFactory">Фабрика визуальных контейнеров</param>
        /// <param name="logger">Сервис логирования</param>
        /// <param name="settings">Сервис настроек приложения</param>
        /// <param name="dictionaryViewModelFactory">Фабрика создания ViewModel'ей для справочников</param>
        /// <param name="addressBoxFactory">Фабрика создания управляющих "контейнеров адреса"</param>
        [InjectionConstructor]
        public EditCompanyViewModel(
                IRegionManager regionManager, IEventAggregator eventAggregator,
                IInfrastructureUoWService uowService, IInfrastructureDalFacade dalFacade, LANBEREL.Infrastructure.Interface.Entities.IApplicationState appState,
                IViewModelErrorsInfo errorsInfo, IInnFactory innFactory, IOgrnFactory ogrnFactory, ICertificateBoxFactory certBoxFactory,
                IHostContentFactory hostFactory, IInfrastructureActivitiesSet activitiesSet, IPageNavigationDispatcher pagenavigationDispatcher, ISyncService syncService,
                ILoggerFacade logger, IApplicationSettingsService settings, IDictionaryViewModelFactory dictionaryViewModelFactory,
                IAddressBoxViewModelFactory addressBoxFactory, IInfrastructureActivitiesSet activityFactory, IWcfFactory wcfFactory, IPdfService pdfService, IArchiver archiver, 
                IUserHistoryService userHistoryService, ICountryRegionsRepository countryRegionsRepository, IVariableResources variableResources)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _appState = appState;
            
            _errorsInfo = errorsInfo;
            _innFactory = innFactory;
            _ogrnFactory = ogrnFactory;
            _certBoxFactory = certBoxFactory;
            _hostFactory = hostFactory;
            _activitiesSet = activitiesSet;
            _pagenavigationDispatcher = pagenavigationDispatcher;
            _syncService = syncService;
            _logger = logger;
            
            _settings = settings;
            _dictionaryViewModelFactory = dictionaryViewModelFactory;
            _addressBoxFactory = addressBoxFactory;
            _activityFactory = activityFactory;

            // Default UI dispatch goes through the shared dispatcher. The second constructor
            // overrides this after the whole setup has run.
            _runInUIAction = action =>
                UIThreadDispatcher.Instance.Invoke(action);
            _wcfFactory = wcfFactory;
            _pdfService = pdfService;
            _archiver = archiver;
            _userHistoryService = userHistoryService;
            _countryRegionsRepository = countryRegionsRepository;
            _variableResources = variableResources;
            // Order of setup: commands first, then event subscriptions, then SetupViewModel, which
            // creates the dialog requests, parts and certificate box. The navigation dispatcher is
            // registered last; its handler uses ConfirmCloseDialog, so SetupViewModel must have
            // run before it is called.
            ConfigureCommands();
            SubscribeEvents();
            SetupViewModel();
            ConfigureNavigationDispatcher();
        }

        /// <summary>
        /// Конструктор модели представления формы создания и редактирования компании
        /// </summary>
        public EditCompanyViewModel(
                IRegionManager regionManager, IEventAggregator eventAggregator,
                IInfrastructureUoWService uowService, IInfrastructureDalFacade dalFacade, LANBEREL.Infrastructure.Interface.Entities.IApplicationState appState,
                IViewModelErrorsInfo errorsInfo, IInnFactory innFactory, IOgrnFactory ogrnFactory, ICertificateBoxFactory certBoxFactory,
                IHostContentFactory hostFactory, IInfrastructureActivitiesSet activitiesSet,IPageNavigationDispatcher pagenavigationDispatcher, ISyncService syncService,
                ILoggerFacade logger, IApplicationSettingsService settings, IDictionaryViewModelFactory dictionaryViewModelFactory,
                IAddressBoxViewModelFactory addressBoxFactory, IInfrastructureActivitiesSet activityFactory, Action<Action> runInUIAction,
                IWcfFactory wcfFactory, IPdfService pdfService, IArchiver archiver, IUserHistoryService userHistoryService, 
                ICountryRegionsRepository countryRegionsRepository, IVariableResources variableResources)
            : this(regionManager, eventAggregator, uowService, dalFacade, appState, errorsInfo, innFactory, ogrnFactory, certBoxFactory,
                    hostFactory, activitiesSet,pagenavigationDispatcher, syncService, logger, settings, 
                    dictionaryViewModelFactory, addressBoxFactory, activityFactory, wcfFactory, pdfService, archiver, userHistoryService, 
                    countryRegionsRepository, variableResources)
        {
            // Replaces the UI dispatch delegate. For example, passing a => a() makes every
            // marshalled call run on the calling thread.
            _runInUIAction = runInUIAction;
        }

        /// <summary>
        /// Финализатор класса
        /// </summary>
        ~EditCompanyViewModel()
        {
            // Aborts a save thread that is still running when this instance is collected.
            if (_saveCompanyThread.IsNotNull() && _saveCompanyThread.IsAlive == true)
            {
                _saveCompanyThread.Abort();
            }
        }
        #endregion

        #region INavigationAware

        /// <summary>
        /// Может ли View быть сохранено в журнале
        /// </summary>
        public bool KeepAlive
        {
            // Prism keeps the view and this instance alive between navigations, which is why
            // OnNavigatedTo resets all per-company state.
            get { return true; }
        }

        /// <summary>
        /// Подтверждение перехода
        /// </summary>
        /// <param name="navigationContext">Контекст перехода</param>
        /// <param name="continuationCallback">Делегат для колбэка, который вызывается после подтверждения перехода</param>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation is always confirmed here. Unsaved-change prompts are handled by the Close
            // command and by the page navigation dispatcher instead.
            continuationCallback(true);
        }

        /// <summary>
        /// Необходимо ли использовать текущий PageView для задаваемой навигации
        /// </summary>
        /// <param name="navigationContext">Контекст перехода</param>
        /// <returns>True - использовать, False - создать новый</returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this instance for every navigation to the view
            // instead of creating a new one.
            return true;
        }

        /// <summary>
        /// Действия при переходе с текущей страницы
        /// </summary>
        /// <param name="navigationContext">Контекст перехода</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Leaving the page aborts a save still in progress.
            if (_saveCompanyThread.IsNotNull() && _saveCompanyThread.IsAlive == true)
            {
                _saveCompanyThread.Abort();
            }

            // A new observer with nothing registered replaces the old one, so the page stops
            // reporting the left company's changes to HasBeenChenged.
            _changeObserver = new PropertyChangeObserver(() => { });
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Busy stays on until OnCompanySetOrCreateHandler finishes loading the company and
            // clears it through _runInUIAction.
            IsBusy = true;
            _isImportMode = false;
            _navigationService = navigationContext.NavigationService;
            _isCertChanged = false;
            _changeObserver = new PropertyChangeObserver(() => { });
            // An empty list, so that RepresentedBy can call SingleOrDefault on it before
            // SetRepresentatives runs.
            Representatives = new List<ICompany>();
            IsSelfRegistrationMode = false;
            CanUserRegistrateConnections = false;
            IsAllowEditGeneratedData = false;
            CeoCertificateBox.IsReadOnly = false;
            Errors = "";
            // Fresh dictionary view models are created on every navigation.
            // OnCompanySetOrCreateHandler later sets their selected values from the company's
            // codes, and ConfirmChangesHandler reads them back. Loading errors are shown through
            // ErrorDialog.
            DictionaryOKTMOViewModel = _dictionaryViewModelFactory.CreateDictionaryViewModel("OKTMO.xml", msg => ErrorDialog.Raise(msg));
            DictionaryOKVEDViewModel = _dictionaryViewModelFactory.CreateDictionaryViewModel("OKVED_2.xml", msg => ErrorDialog.Raise(msg));
            DictionaryOKATOViewModel = _dictionaryViewModelFactory.CreateDictionaryViewModel("OKATO.xml", msg => ErrorDialog.Raise(msg));
            // Replaces both address boxes so that addresses from the previous company do not
            // remain.
            SetAddressBox();
            // Every navigation opens on the main requisites tab. Selecting it also deselects the
            // other parts through the shared unselect action.
            MainRequisitesPart.IsSelected = true;
            // Clears the red error marks on validated tabs left over from the previous company.
            _companyParts
                .OfType<ValidatedCompanyPart>()
                .Foreach(part => part.SetValidationErrors(false));
            // Module callbacks from the previous company are dropped. Each module registers them
            // again through SetModuleEditingCompanyActionEvent after the new company is loaded, so
            // a module that does not re-register takes no part in the next validation or save.
            _companyParts
                .OfType<ModuleCompanyPart>()
                .Foreach(part =>
                    {
                        part.SaveAction = null;
                        part.ChangeCertificateAction = null;
                        part.RefreshCertOnServFunc = null;
                        part.RegistrationFunc = null;
                        part.ValidationFunc = null;
                    });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Список групп компаний
        /// </summary>
        public IEnumerable<ICompanyGroup> Groups
        {
            get { return _companyGroups; }
            set
            {
                _companyGroups = value;

                RaisePropertyChanged(() => Groups);
            }
        }

        /// <summary>
        /// Выбранная группа компаний
        /// </summary>
        public ICompanyGroup SelectedGroup
        {
            get { return _selectedGroup; }
            set
            {
                // The group stored is the instance from Groups whose Identifier string matches the
                // given one. This keeps the combo box selection tied to the current list even when
                // the caller passes an object from another query. Null or no match stores null.
                // Groups must already be assigned, which ConfigureForEdit and RaiseCompanyType do
                // before setting this.
                _selectedGroup = Groups.SingleOrDefault(g => g.Identifier.ToString() == value?.Identifier.ToString());

                RaisePropertyChanged(() => SelectedGroup);
            }
        }

        /// <summary>
        /// Юридическое ли лицо
        /// </summary>
        public bool IsJuridical
        {
            get
            {
                // Without a loaded company the page is treated as an organization.
                if (_targetCompany != null)
                {
                    switch (_targetCompany.TaxpayerType)
                    {
                        case TaxpayerTypeEnum.Organization:
                            return true;
                        case TaxpayerTypeEnum.IndividualWithoutWorkers:
                        case TaxpayerTypeEnum.IndividualWithWorkers:
                            return false;
                        case TaxpayerTypeEnum.None:
                        default:
                            // Reading this getter has side effects: an unset or unknown taxpayer
                            // type raises an error dialog and navigates back before returning
                            // false.
                            ErrorDialog.Raise("Не указан тип компании");
                            NavigateGoBack();
                            return false;
                    }
                }
                return true; 
            }
        }

        /// <summary>
        /// Полное наименование компании
        /// </summary>
        public string CompanyFullName
        {
            get { return _targetCompany?.CompanyFullName; }
            set
            {
                // Setters of this kind write straight to the entity and then call ClearErrorFor.
                // That removes the stale validation message and raises PropertyChanged in one
                // step.
                _targetCompany.CompanyFullName = value;
                ClearErrorFor(() => CompanyFullName);
            }
        }

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment
        {
            get { return _targetCompany?.Comment; }
            set
            {
                _targetCompany.Comment = value;
                ClearErrorFor(() => Comment);
            }
        }

        /// <summary>
        /// Имя
        /// </summary>
        public string FirstName
        {
            get { return _targetCompany?.FirstName; }
            set
            {
                _targetCompany.FirstName = value;
                ClearErrorFor(() => FirstName);
            }
        }

        /// <summary>
        /// Отчество
        /// </summary>
        public string MiddleName
        {
            get { return _targetCompany?.MiddleName; }
            set
            {
                _targetCompany.MiddleName = value;
                ClearErrorFor(() => MiddleName);
            }
        }

        /// <summary>
        /// Фамилия
        /// </summary>
        public string LastName
        {
            get { return _targetCompany?.LastName; }
            set
            {
                _targetCompany.LastName = value;
                ClearErrorFor(() => LastName);
            }
        }

        /// <summary>
        /// Краткое наименование компании
        /// </summary>
        public string CompanyShortName
        {
            get { return _targetCompany?.CompanyShortName; }
            set
            {
                _targetCompany.CompanyShortName = value;
                ClearErrorFor(() => CompanyShortName);
            }
        }

        /// <summary>
        /// ИНН
        /// </summary>
        public string InnString
        {
            get { return _innString; }
            set
            {
                // Unlike most fields, INN raises PropertyChanged itself as well as through
                // ClearErrorFor. That keeps the _innString copy and the entity value in step.
                _innString = value;
                _targetCompany.InnString = value;
                RaisePropertyChanged(() => InnString);
                ClearErrorFor(() => InnString);
            }
        }

        /// <summary>
        /// ОГРН
        /// </summary>
        public string OgrnString
        {
            get { return _ogrnString; }
            set
            {
                _ogrnString = value;
                _targetCompany.OgrnString = value;
                RaisePropertyChanged(() => OgrnString);
                ClearErrorFor(() => OgrnString);
            }
        }

        /// <summary>
        /// Email
        /// </summary>
        public string Email
        {
            get { return _targetCompany?.Email; }
            set
            {
                _targetCompany.Email = value;
                ClearErrorFor(() => Email);
            }
        }

        /// <summary>
        /// СНИЛС
        /// </summary>
        public string Snils
        {
            get { return _targetCompany?.Snils; }
            set
            {
                // SNILS, the PFR registration number and the main KPP are stored through
                // NullIfEmpty, and the last two live on the Codes object. Their setters therefore
                // need both the company and its Codes to be set, while the getters return null
                // when either is missing.
                _targetCompany.Snils = value.NullIfEmpty();
                ClearErrorFor(() => Snils);
            }
        }

        /// <summary>
        /// Регистрационный номер в ПФР (ПФР)
        /// </summary>
        public string PfrRegNumber
        {
            get { return _targetCompany?.Codes?.PfrRegNumber; }
            set
            {
                _targetCompany.Codes.PfrRegNumber = value.NullIfEmpty();
                ClearErrorFor(() => PfrRegNumber);
            }
        }

        /// <summary>
        /// Основной КПП
        /// </summary>
        public string MainKpp
        {
            get { return _targetCompany?.Codes?.MainKpp; }
            set
            {
                _targetCompany.Codes.MainKpp = value.NullIfEmpty();
                ClearErrorFor(() => MainKpp);
            }
        }

        /// <summary>
        /// Управляющий элемент для задания сертификата
        /// </summary>
        public ICertificateBoxViewModel CeoCertificateBox { get; private set; }

        /// <summary>
        /// Управляющий элемент для задания адреса юридического адреса организации
        /// </summary>
        public IAddressBoxViewModel JuridicalAddress { get; private set; }
        /// <summary>
        /// Управляющий элемент для задания реального адреса организации
        /// </summary>
        public IAddressBoxViewModel RealAddress { get; private set; }

        /// <summary>
        /// Получает значение, определяющее разрешение на автоматическую рассылку почты
        /// </summary>
        public bool CanAutoExchangeMail
        {
            // This setter raises its own notification because it does not go through
            // ClearErrorFor.
            get { return _targetCompany.IsNotNull() && _targetCompany.CanAutoExchangeMail; }
            set
            {
                _targetCompany.CanAutoExchangeMail = value;
                RaisePropertyChanged(()=>CanAutoExchangeMail);
            }
        }

        /// <summary>
        /// Получает или задает значение, определяющее разрешение на редактирование Инн
        /// </summary>
        public bool CanEditInn
        {
            // Read from the DAL project's static settings, not from the application settings
            // service.
            get { return LANBEREL.Infrastructure.DAL.Properties.Settings.Default.CanEditInn; }
        }

        /// <summary>
        /// Доступность возможности указывать количество оплаченных и осташихся пакетов
        /// </summary>
        public bool CanFillRepresentativeCounters
        {
            // Package counters are editable only for a representative company when the application
            // is not in CE-rep mode.
            get { return IsCERepMode == false && IsRepresentative; }
        }

        /// <summary>
        /// Получает и задает телефонный номер
        /// </summary>
        public string PhoneNumber
        {
            get { return _targetCompany?.PhoneNumber; }
            set
            {
                _targetCompany.PhoneNumber = value;
                ClearErrorFor(() => PhoneNumber);
            }
        }

        /// <summary>
        /// Получает и задает код ОКОПФ
        /// </summary>
        public string OKOPF2
        {
            get { return _targetCompany?.Codes?.OKOPF2; }
            set
            {
                _targetCompany.Codes.OKOPF2 = value;
                ClearErrorFor(() => OKOPF2);
            }
        }

        /// <summary>
        /// Получает и задает дополнительный код ОКОПФ
        /// </summary>
        public string OKOPF5
        {
            get { return _targetCompany?.Codes?.OKOPF5; }
            set
            {
                _targetCompany.Codes.OKOPF5 = value;
                ClearErrorFor(() => OKOPF5);
            }
        }

        /// <summary>
        /// Получает и задает код ОКФС
        /// </summary>
        public string OKFS
        {
            get { return _targetCompany?.Codes?.OKFS; }
            set
            {
                _targetCompany.Codes.OKFS = value;
                ClearErrorFor(() => OKFS);
            }
        }

        /// <summary>
        /// Получает и задает код ОКОГУ
        /// </summary>
        public string OKOGU
        {
            get { return _targetCompany?.Codes?.OKOGU; }
            set
            {
                _targetCompany.Codes.OKOGU = value;
                ClearErrorFor(() => OKOGU);
            }
        }

        /// <summary>
        /// Получает и задает признак подведомственности
        /// </summary>
        public string OKDP
        {
            get { return _targetCompany?.Codes?.OKDP; }
            set
            {
                _targetCompany.Codes.OKDP = value;
                ClearErrorFor(() => OKDP);
            }
        }

        /// <summary>
        /// Получает и задает код подчиненности
        /// </summary>
        public string SubordinationCode
        {
            get { return _targetCompany?.Codes?.SubordinationCode; }
            set
            {
                _targetCompany.Codes.SubordinationCode = value;
                ClearErrorFor(() => SubordinationCode);
            }
        }

        /// <summary>
        /// Получает и задает регистрационный номер головной организации
        /// </summary>
        public string HeadOrgRegNumber
        {
            get { return _targetCompany?.Codes?.HeadOrgRegNumber; }
            set
            {
                _targetCompany.Codes.HeadOrgRegNumber = value;
                ClearErrorFor(() => HeadOrgRegNumber);
            }
        }

        /// <summary>
        /// Получает и задает наименование субъекта РФ в отделении ФСС
        /// </summary>
        public string PribevioRegionName
        {
            get { return _targetCompany?.Codes.PribevioRegionName; }
            set
            {
                _targetCompany.Codes.PribevioRegionName = value;
                ClearErrorFor(() => PribevioRegionName);
            }
        }

        /// <summary>
        /// Получает и задает полное ФИО директора
        /// </summary>
        public string CeoName
        {
            get { return _targetCompany?.CeoName; }
            set
            {
                _targetCompany.CeoName = value;
                ClearErrorFor(() => CeoName);
            }
        }

        /// <summary>
        /// Получает и задает полное ФИО главного бухгалтера
        /// </summary>
        public string HeadAccountantName
        {
            get { return _targetCompany?.HeadAccountantName; }
            set
            {
                _targetCompany.HeadAccountantName = value;
                ClearErrorFor(() => HeadAccountantName);
            }
        }

        /// <summary>
        /// Получает и задает должность руководителя
        /// </summary>
        public string CeoPosition
        {
            get { return _targetCompany?.CeoPosition; }
            set
            {
                _targetCompany.CeoPosition = value;
                ClearErrorFor(() => CeoPosition);
            }
        }

        /// <summary>
        /// Описание ошибки
        /// </summary>
        public string Errors
        {
            get { return _Errors; }
            protected set
            {
                _Errors = value;
                RaisePropertyChanged(()=>Errors);
            }
        }

        /// <summary>
        /// Получает состояние синхронизации
        /// </summary>
        public SyncStates SyncState
        {
            // None when no company is loaded. The value is never set here; only saves and sync
            // calls change it on the entity.
            get { return _targetCompany?.SyncState ?? SyncStates.None; }
        }

        /// <summary>
        /// Get or set sync idetifier
        /// </summary>
        public string SyncIdentifier
        {
            get { return _targetCompany?.SyncIdentifier; }
            set
            {
                // Stored trimmed; for example " ab12 " becomes "ab12". CommonCompanyValidate
                // checks that trimmed value for emptiness and for uniqueness among companies.
                _targetCompany.SyncIdentifier = value.Trim();
                ClearErrorFor(() => SyncIdentifier);
            }
        }

        /// <summary>
        /// Dast sunc datetime
        /// </summary>
        public DateTime? LastDateSync
        {
            get { return _targetCompany?.LastSyncDate; }
        }

        /// <summary>
        /// Разрешена ли синхронизация
        /// </summary>
        public bool IsAllowSync
        {
            // Defaults to true while no company is loaded.
            get { return _targetCompany?.IsAllowSync ?? true; }
            set
            {
                // Turning sync on requires the "inf:SyncServerHost" setting to be non-blank.
                // Turning it off is always accepted.
                var isAbonentServerSpecified = _settings.GetSetting<string>("inf:SyncServerHost")
                    .IsNullEmptyOrWhiteSpace().Not();

                if (value && isAbonentServerSpecified.Not())
                {
                    ErrorDialog.Raise("Невозможно разрешить синхронизацию при некорректных настройках");
                    // The entity is left unchanged, so the view's checkbox has to be pushed back
                    // to false through this callback.
                    SetAllowSyncInViewTo?.Invoke(false);
                    return;
                }

                _targetCompany.IsAllowSync = value;
                ClearErrorFor(() => IsAllowSync);
                // Re-enabling sync cancels an account removal that OffSync had scheduled for the
                // next save.
                if(value)
                    _isSyncDisabled = false;
            }
        }

        /// <summary>
        /// Действие изменения флага "разрешить синхронизацию" во внешней View
        /// </summary>
        public Action<bool> SetAllowSyncInViewTo { get; set; }

        /// <summary>
        /// Выбрана ли текущая компания как УЦ
        /// </summary>
        public bool IsRepresentative
        { get { return _targetCompany != null && _targetCompany.RepresentativeMode == RepresentativeModeEnum.Representative; } }

        /// <summary>
        /// Является ли компания УП
        /// </summary>
        public bool IsRepresented
        { get { return _targetCompany != null && _targetCompany.RepresentativeMode == RepresentativeModeEnum.Represented; } }

        /// <summary>
        /// Доступные варианты УЦ
        /// </summary>
        public IEnumerable<ICompany> Representatives
        {
            get { return _representatives; }
            set
            {
                _representatives = value;
                RaisePropertyChanged(() => Representatives);
                RaisePropertyChanged(() => RepresentedBy);
            }
        }

        /// <summary>
        /// Текущий УЦ
        /// </summary>
        public ICompany RepresentedBy
        {
            get
            {
                // Returns the matching instance from _representatives rather than the entity's own
                // reference, so the bound list can show it as selected. It is null when nothing is
                // loaded or none is chosen.
                if (_targetCompany.IsNull() || _targetCompany.RepresentedBy.IsNull()) return null;
                return _representatives.SingleOrDefault(e => e.Identifier == _targetCompany.RepresentedBy.Identifier);
            }
            set
            {
                // A null choice is ignored, so once a representative has been chosen the view
                // cannot clear it.
                if (value.IsNotNull())
                {
                    _targetCompany.RepresentedBy = value;
                    ClearErrorFor(() => RepresentedBy);
                    RaisePropertyChanged(()=>RepresentedBy);
                }
            }
        }

        /// <summary>
        /// Количество оплаченных пакетов
        /// </summary>
        public int CountPaidPackages { get; private set; }

        /// <summary>
        /// Количество оставшихся пакетов
        /// </summary>
        public int CountRemainingPackages { get; private set; }

        /// <summary>
        /// Отображение сертификата
        /// </summary>
        public bool CeoCertificateVisibility
        {
            // The certificate and the CKPEP section are shown for every loaded company except
            // represented ones, which are covered by their representative.
            get { return _targetCompany.IsNull() ? false
                    : _targetCompany.RepresentativeMode != RepresentativeModeEnum.Represented; }
        }

        /// <summary>
        /// Отображение КПП
        /// </summary>
        public bool IsCKPEPVisibility
        {
            get { return _targetCompany.IsNull() ? false
                    : _targetCompany.RepresentativeMode != RepresentativeModeEnum.Represented; }
        }

        #region Dialogs

        /// <summary>
        /// Получает запрос перехода по модальному окну с сообщением об ошибке
        /// </summary>
        public UserDialogRequest ErrorDialog { get; private set; }

        /// <summary>
        /// Получает запрос перехода по модальному окну с вопросом подтвреждения закрытия окна с несохраненными изменениями
        /// </summary>
        public UserDialogRequest ConfirmCloseDialog { get; private set; }

        /// <summary>
        /// Host dialog shared by the import params, reporting settings, progress report and sync
        /// account flows. Each raise gets a freshly created host whose region then receives a view.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        /// <summary>
        /// Получает запрос перехода по модальному окну с вопросом подтверждения продолжения сохранения изменений
        /// </summary>
        public UserDialogRequest ConfirmContinueSaveDialog { get; private set; }

        /// <summary>
        /// Получает запрос перехода по модальному окну с информационным сообщением
        /// </summary>
        public UserDialogRequest InfoDialog { get; private set; }

        /// <summary>
        /// Получает запрос перехода по модальному окну выбора аккаунта
        /// </summary>
        public CanCloseUserDialogRequestt SelectSyncProfileDialogRequest { get; private set; }

        /// <summary>
        /// Получает запрос перехода по модальному окну подтверждения  аккаунта
        /// </summary>
        public UserDialogRequest ConfirmSyncDialog { get; private set; }

        /// <summary>
        /// Получает запрос перехода по модальному окну подтверждения синхронизации
        /// </summary>
        public CanCloseUserDialogRequestt ChooseSyncDialogRequest { get; private set; }

        /// <summary>
        /// Получает запрос перехода по модальному окну подтверждения переопределения данных
        /// </summary>
        public UserDialogRequest ConfirmSyncOverrideDialog { get; private set; }
        /// <summary>
        /// Диалог для мастера обновления сертификата
        /// </summary>
        public CanCloseUserDialogRequestt WizardDialog { get; private set; }

        #endregion

        #region IDataErrorInfo Members

        public string Error
        {
            // IDataErrorInfo is answered entirely from _errorsInfo, so a message appears in the
            // view only after the property is re-raised.
            get { return _errorsInfo.Error; }
        }

        public string this[string columnName]
        {
            // WPF queries this indexer by property name after PropertyChanged. This is why every
            // validation step and ClearErrorFor raise the property they touch.
            get { return _errorsInfo[columnName]; }
        }

        #endregion

        #region Вьюх-модели по вкладкам и под-представлениям

        /// <summary>
        /// Вкладка "Параметры расчета налогов"
        /// </summary>
        public CompanyPart TaxitionParamsPart { get; private set; }

        /// <summary>
        /// Вкладка "Отправка почты"
        /// </summary>
        public CompanyPart MailParamsPart { get; private set; }

        /// <summary>
        /// Вкладка "Синхронизация"
        /// </summary>
        public ValidatedCompanyPart SyncParamsPart { get; private set; }

        /// <summary>
        /// Вкладка парметры работников
        /// </summary>
        public CompanyPart WorkersParamsPart { get; private set; }

        /// <summary>
        /// Вкладка фпрамертры подразделений
        /// </summary>
        public CompanyPart DivisionsParamsPart { get; private set; }

        /// <summary>
        /// Вкладка документы
        /// </summary>
        public CompanyPart DocumentsPart { get; private set; }

        /// <summary>
        /// Вкладка "Основные реквизиты"
        /// </summary>
        public ValidatedCompanyPart MainRequisitesPart { get; private set; }

        /// <summary>
        /// Вкладка "Дополнительные реквизиты"
        /// </summary>
        public ValidatedCompanyPart AdditionalRequisitesPart { get; private set; }

        /// <summary>
        /// Вкладка "Миграция"
        /// </summary>
        public CompanyPart ExternalMigrationPart { get; private set; }

        /// <summary>
        /// Часть внешнего окна "ФНС"
        /// </summary>
        public ModuleCompanyPart ZendatraPart { get; private set; }

        /// <summary>
        /// Часть внешнего окна "ПФР"
        /// </summary>
        public ModuleCompanyPart PfrPart { get; private set; }

        /// <summary>
        /// Часть внешнего окна "ФСС"
        /// </summary>
        public ModuleCompanyPart PribevioPart { get; private set; }

        /// <summary>
        /// Часть внешнего окна "ФСГС"
        /// </summary>
        public ModuleCompanyPart FsgsPart { get; private set; }

        /// <summary>
        /// Часть внешнего окна "ЭДО"
        /// </summary>
        public ModuleCompanyPart EdoPart { get; private set; }

        /// <summary>
        /// Часть внешнего окна "ФСРАР"
        /// </summary>
        public ModuleCompanyPart FsrarPart { get; private set; }

        /// <summary>
        /// Часть внешнего окна "РПН ДФО"
        /// </summary>
        public ModuleCompanyPart TalrefenPart { get; private set; }

        /// <summary>
        /// Часть внешнего окна "РОСТРУД"
        /// </summary>
        public ModuleCompanyPart CalviNiaPart { get; private set; }

        /// <summary>
        /// ModelView для справочника ОКТМО
        /// </summary>
        public IDictionaryViewModel DictionaryOKTMOViewModel
        {
            get { return _dictionaryOKTMOViewModel; }
            set { _dictionaryOKTMOViewModel = value;    RaisePropertyChanged(() => DictionaryOKTMOViewModel); }
        }
        /// <summary>
        /// ModelView для справочника ОКВЭД
        /// </summary>
        public IDictionaryViewModel DictionaryOKVEDViewModel
        {
            get { return _dictionaryOKVEDViewModel; }
            set { _dictionaryOKVEDViewModel = value; RaisePropertyChanged(() => DictionaryOKVEDViewModel); }
        }
        /// <summary>
        /// ModelView для справочника ОКАТО
        /// </summary>
        public IDictionaryViewModel DictionaryOKATOViewModel
        {
            get { return _dictionaryOKATOViewModel; }
            set { _dictionaryOKATOViewModel = value; RaisePropertyChanged(() => DictionaryOKATOViewModel); }
        }
        #endregion

        #region Simulate view content part
        /// <summary>
        /// Отобразить часть "Основные реквизиты"
        /// </summary>
        public bool IsShowRequisites
        {
            get
            {
                // The requisites area is shown while none of these six tabs is selected. The
                // module parts, migration and requisite parts do not hide it.
                return TaxitionParamsPart.IsSelected == false
                    && MailParamsPart.IsSelected == false
                    && SyncParamsPart.IsSelected == false
                    && WorkersParamsPart.IsSelected == false
                    && DivisionsParamsPart.IsSelected == false
                    && DocumentsPart.IsSelected == false;
            }
            set
            {
                // Any assigned value just reselects the main requisites tab. The unselect action
                // then deselects the rest and re-raises this property.
                MainRequisitesPart.IsSelected = true;
            }
        }
        #endregion


        /// <summary>
        /// Режим работы формы
        /// </summary>
        public WorkMode Mode
        {
            get { return _mode; }
            set
            {
                // Caption, the save button text and the employees checkbox state all depend on the
                // mode, so they are re-raised together.
                _mode = value;
                RaisePropertyChanged(() => Mode);
                RaisePropertyChanged(() => Caption);
                RaisePropertyChanged(() => SaveActionName);
                RaisePropertyChanged(() => CheckHasEmployeesEnabled);
            }
        }

        /// <summary>
        /// Заголовок
        /// </summary>
        public string Caption
        {
            get
            {
                // In View mode, or any other mode, the caption is empty.
                if (Mode == WorkMode.Create)
                {
                    return Text.CreateNewCompany;
                }

                if (Mode == WorkMode.Edit)
                {
                    return Text.EditCompany.SetParams(_targetCompany?.TitleWithComment);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Текст кнопки сохранения
        /// </summary>
        public string SaveActionName
        {
            get
            {
                return (Mode == WorkMode.Edit) ? Text.SaveActionName : Text.AddActionName;
            }
        }

        /// <summary>
        /// Получает или задает признак, что в организации есть слободной
        /// </summary>
        public bool TypeHasEmployees
        {
            get
            {
                // The getter is derived only from TaxpayerType, so for organizations it stays
                // false whatever the setter receives.
                return _targetCompany.IsNotNull() &&
                       _targetCompany.TaxpayerType == TaxpayerTypeEnum.IndividualWithWorkers;
            }
            set
            {
                // An individual with active PRIBEVIO directions cannot drop the employees flag. The
                // binding is re-raised after the dialog closes so the checkbox reverts.
                if (isActivePribevio && value == false)
                {
                    ErrorDialog.Raise("Существуют активные направления для сдачи отчётности в ведомство ФСС.",
                        CommandInfo.GetInfo("utility:CloseCommand", () =>
                        {
                            RaisePropertyChanged(()=>TypeHasEmployees);
                        }));
                    return;
                }

                // For an individual the flag switches the taxpayer type between with and without
                // workers. For an organization TaxpayerType is left untouched.
                _typeHasEmployees = value;

                if (_typeHasEmployees && IsJuridical == false)
                {
                    _targetCompany.TaxpayerType = TaxpayerTypeEnum.IndividualWithWorkers;
                }

                if (_typeHasEmployees == false && IsJuridical == false)
                {
                    _targetCompany.TaxpayerType = TaxpayerTypeEnum.IndividualWithoutWorkers;
                }

                RaisePropertyChanged(() => TypeHasEmployees);
                // Visibility is re-evaluated because the PRIBEVIO tab depends on this flag.
                _companyParts.Foreach(p => p.RaiseVisible());
            }
        }

        /// <summary>
        /// Флажок "Платит налоги как физ.лицо" доступен/недоступен для редактирования
        /// </summary>
        public bool CheckHasEmployeesEnabled
        {
            get
            {
                // The checkbox is disabled without a company and in View mode. Create, Edit and
                // any other mode enable it.
                if (_targetCompany.IsNull())
                {
                    return false;
                }

                switch (Mode)
                {
                    case WorkMode.View:
                        return false;
                    case WorkMode.Create:
                    case WorkMode.Edit:       
                    default:
                        return true;
                }
            }
            set
            {
                // Assigning any value only re-raises the property. OnActivePribevio and the Mode
                // setter use this notification to refresh the view.
                RaisePropertyChanged(() => CheckHasEmployeesEnabled);
            }
        }

        /// <summary>
        /// Включен ли режим самостоятельной регистрации
        /// </summary>
        public bool IsSelfRegistrationMode
        {
            get { return _isSelfRegistrationMode; }
            private set
            {
                _isSelfRegistrationMode = value;
                RaisePropertyChanged(() => IsSelfRegistrationMode);
            }
        }

        /// <summary>
        /// Ипорт в режиме импорта
        /// </summary>
        public bool IsImportMode
        {
            get { return _isImportMode; }
            private set
            {
                _isImportMode = value;
                RaisePropertyChanged(() => IsImportMode);
            }
        }

        /// <summary>
        /// Возможно ли регистрировать компанию  на сервере
        /// </summary>
        public bool CanUserRegistrateConnections
        {
            get { return _canUserRegistrateConnections; }
            set
            {
                _canUserRegistrateConnections = value;
                RaisePropertyChanged(()=>CanUserRegistrateConnections);
            }
        }

        /// <summary>
        /// Разрешено ли редактировать сгенерированную часть реквизитов организации
        /// </summary>
        public bool IsAllowEditGeneratedData
        {
            get { return _isAllowEditGeneratedData; }
            set
            {
                // The event is published only on an actual change, so modules hear about each
                // transition once.
                if (_isAllowEditGeneratedData != value)
                {
                    _isAllowEditGeneratedData = value;
                    _eventAggregator.GetEvent<IsAllowEditGeneratedDataChangedEvent>().Publish(value);
                    RaisePropertyChanged(() => IsAllowEditGeneratedData);
                }
            }
        }

        /// <summary>
        /// Банковские реквизиты
        /// </summary>
        public ObservableCollection<IBankRequisitesAdapter> BankRequisites
        {
            get { return _bankRequisites; }
            set
            {
                _bankRequisites = value;
                ClearErrorFor(() => BankRequisites);
                RaisePropertyChanged(() => BankRequisites);
            }
        }

        /// <summary>
        /// Получает информацию о хранилищах сертификатов с сервера
        /// </summary>
        public IEnumerable<ICompanyCertificatesHistoryRecord> CertificatesHistory
        {
            // Returns an empty sequence without a company. DocumentsPart uses it to decide whether
            // its tab is visible.
            get { return _targetCompany == null ? Enumerable.Empty<ICompanyCertificatesHistoryRecord>() : _targetCompany.CertificatesHistory; }
        }


        /// <summary>
        /// Режим работы УЦ
        /// </summary>
        public bool IsCERepMode
        {
            get
            {
                // CE-rep mode enables the editing of generated data on load and stops certificate
                // changes from re-querying registration rights.
                return _settings.GetSetting<bool>("inf:IsCERepMode");
            }
        }

        /// <summary>
        /// Флаг использования сертификата для автоподстановки в выписку ЕГРЮЛ
        /// </summary>
        public bool UseCertForEgrul { get; set; }

        /// <summary>
        /// Установлены ли атрибуты только для чтения
        /// </summary>
        public bool IsReadOnly { get; private set; }

        /// <summary>
        /// Доступна ли часть для ввода главного КПП
        /// </summary>
        public bool IsMainKppAvailable { get; private set; }

        /// <summary>
        /// Доступна ли активная ФСС
        /// </summary>
        public bool isActivePribevio { get; private set; }

        #endregion

        /// <summary>
        /// Обработка событий выбора адреса от элементов управления адресом
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Receives selection events from the two address boxes created with this instance as
            // listener. An event from either box counts as handled even when its arguments are not
            // address selection arguments.
            if (sender == JuridicalAddress)
            {
                var juridicalArgs = e as SelectionChangedEventArgs<IAddressData>;
                if (juridicalArgs != null)
                {
                    OnJuridicalAddressSelected(juridicalArgs.NewValue);
                }
                return true;
            }

            if (sender == RealAddress)
            {
                var realArgs = e as SelectionChangedEventArgs<IAddressData>;
                if (realArgs != null)
                {
                    OnRealAddressSelected(realArgs.NewValue);
                }
                return true;
            }

            // Events from any other source are reported as not handled.
            return false;
        }

        #region Commands
        private void ConfigureCommands()
        {
            // _commands comes from the base view model. Each key is bound by name in the view.
            // ConfirmChanges saves and stays on the page, while ConfirmChangesAndClose saves and
            // then goes back.
            _commands["ConfirmChanges"] = new DelegateCommand(() => ConfirmChangesHandler(false));
            _commands["ConfirmChangesAndClose"] = new DelegateCommand(ConfirmChangesAndCloseHandler);
            _commands["Close"] = new DelegateCommand(AskIfHaveChangesAndGoBack);
            _commands["DoSyncCommonParameters"] = new DelegateCommand(DoSyncCommonParameters);
            _commands["CreateSyncAccount"] = new DelegateCommand(CreateSyncAccountHandle);
            _commands["DoSyncAll"] = new DelegateCommand(DoSyncAll);
            _commands["OffSync"] = new DelegateCommand(OffSync);
            _commands["RereleaseCert"] = new DelegateCommand(RereleaseCertHandle);
            _commands["UpdateAllRepresentedCert"] = new DelegateCommand(UpdateAllRepresentedCertHandle);
            // The bank requisite commands carry CanExecute predicates, which gate adding a new row
            // and removing one.
            _commands["AddBankRequisites"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleAddBankRequisites, CanHandleAddBankRequisites));
            _commands["RemoveBankRequisites"] = new AutoCanExecuteCommandWrapper(new DelegateCommand<IBankRequisitesAdapter>(HandleRemoveBankRequisites, CanHandleRemoveBankRequisit));
            _commands["GetEgrilParams"] = new DelegateCommand(GetEgrilParamsHandler);
            _commands["SaveCertDoc"] = new DelegateCommand<ICompanyCertificatesHistoryRecord>(SaveCertDocHandler);
            _commands["OpenCertDoc"] = new DelegateCommand<ICompanyCertificatesHistoryRecord>(OpenCertDocHandler);
            _commands["ShowReportingSettingsCommand"] = new DelegateCommand(ShowReportingSettingsHandler);           
            _commands["ImportParamsCommand"] = new DelegateCommand(ImportParamsHandler);
        }

        private void ImportParamsHandler()
        {
            // The dialog is raised with the host first so its region exists before navigating the
            // import params view into it.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.CompanyImportParamsView);

            // Exactly one view must be active in the new region after navigation; Single throws
            // otherwise. Its view model receives the loaded company.
            var view = _regionManager.Regions[host.RegionName].ActiveViews.Single() as
                IView<ICompanyImportParamsViewModel>;
            var vm = view.ViewModel;
            vm.Initialize(_targetCompany);
        }

        private void ShowReportingSettingsHandler()
        {
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.CompanyReportingSettingsView);
            var view = _regionManager.Regions[host.RegionName].ActiveViews.Single() as
                IView<ICompanyReportingSettingsViewModel>;
            // Kept so that RunSaveCompany can save the tax params through this dialog's view model
            // later.
            _reportingSettingsViewModel = view.ViewModel;

            // The current tax params are broadcast before the dialog initializes, and the same
            // object is handed to it, so the dialog edits _taxParams directly.
            _eventAggregator.GetEvent<SetTaxParamsEvent>().Publish(new SetTaxParamsEvent{TaxParams = _taxParams});
            _reportingSettingsViewModel.Initialize(_taxParams, _targetCompany, Mode);
        }

        public void SaveCertDocHandler(ICompanyCertificatesHistoryRecord historyRecord)
        {
            // Saves the stored zip to a file chosen by the user. Nothing happens when the dialog
            // is cancelled.
            var saveDialog = new System.Windows.Forms.SaveFileDialog { FileName = "Documents.zip" };
            if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The zip bytes are read inside a read-only unit-of-work scope.
                using (_uowService.GetReadonlyScope())
                {
                    File.WriteAllBytes(saveDialog.FileName, historyRecord.DocumentsZipContent);
                }
                InfoDialog.Raise("Выгрузка завершена");
            }
        }
        public void OpenCertDocHandler(ICompanyCertificatesHistoryRecord historyRecord)
        {
            #region Распаковка хранящихся данных
            // распаковать шаблоны в темп 
            var tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // Unpacks the stored zip into a new temporary folder named by a GUID, so concurrent
            // openings do not collide. The folder is deleted at the end of this method.
            Directory.CreateDirectory(tempPath);
            using (_uowService.GetReadonlyScope())
            {
                using (var tempStream = StreamLocator.GetTempStream(historyRecord.DocumentsZipContent))
                {
                    _archiver.UnpackToDirectory(tempStream, tempPath, false);
                }
            }

            // Each entry pairs document bytes with optional detached signature bytes.
            var docList = new Collection<(byte[] data, byte[] state)>();
            var reportDir = Path.Combine(tempPath, "formalnote.html");
            var reportState = reportDir + ".sig";
            if (File.Exists(reportDir))
            {
                // The document list is filled in this order: formalnote.html, contract.html,
                // cert.html. The first two take a matching ".sig" file when one exists; cert.html
                // never has one.
                docList.Add((File.ReadAllBytes(reportDir), File.Exists(reportState) ? File.ReadAllBytes(reportState) : null));
            }

            var contractDir = Path.Combine(tempPath, "contract.html");
            var contractState = contractDir + ".sig";
            if (File.Exists(contractDir))
            {
                docList.Add((File.ReadAllBytes(contractDir), File.Exists(contractState) ? File.ReadAllBytes(contractState) : null));
            }

            var certDir = Path.Combine(tempPath, "cert.html");
            if (File.Exists(certDir))
            {
                // The certificate page is added unsigned, so it is converted to PDF unchanged.
                docList.Add((File.ReadAllBytes(certDir), null));
            }
            #endregion
            if (docList.Any())
            {
                ICollection<Stream> streams = new Collection<Stream>();
                try
                {
                    // Every document gets its own temporary stream. A signed document gets a table
                    // describing the signatures appended to its HTML, and an unsigned one is
                    // copied as is.
                    foreach (var pairState in docList)
                    {
                        var tempStream = StreamLocator.GetTempStream(pairState.data.LongLength);
                        if (pairState.state != null)
                        {
                            X509Certificate2Collection otheCertificates;
                            X509Certificate2 signerCertificate = null;
                            using (var tempData = StreamLocator.GetTempStream(pairState.data))
                            using (var tempSign = StreamLocator.GetTempStream(pairState.state))
                            {
                                // CMS.Verify is given the detached signature and the document
                                // data. The signer certificate it fills in and the other
                                // certificates it returns are used below.
                                CMS.Verify(ref signerCertificate, tempSign, tempData, true, null, out otheCertificates);
                            }

                            if (signerCertificate.IsNotNull())
                            {
                                string ownerInfo = string.Empty;
                                var docInfo =
                                    Files.SignInfoTemplate
                                        .Replace("<CertificateSerialNumber />", signerCertificate.SerialNumber)
                                        .Replace("<CertificateOwner />", signerCertificate.Subject)
                                        .Replace("<CertificateDateStart />", signerCertificate.GetEffectiveDateString())
                                        .Replace("<CertificateDateEnd />", signerCertificate.GetExpirationDateString())
                                        .Replace("<CertificateIssuer />", signerCertificate.Issuer);
                                // Decides whose certificate the signer's one is: true when the
                                // filled-in signer template contains the company's INN text.
                                var isOwnerOrg = docInfo.Contains(_targetCompany.InnString);
                                // Only when exactly two other certificates come back is the second
                                // one (index 1) described. Any other count leaves that description
                                // empty.
                                if (otheCertificates.Count == 2)
                                {
                                    ownerInfo =
                                        Files.SignInfoTemplate
                                            .Replace("<CertificateSerialNumber />", otheCertificates[1].SerialNumber)
                                            .Replace("<CertificateOwner />", otheCertificates[1].Subject)
                                            .Replace("<CertificateDateStart />",
                                                otheCertificates[1].GetEffectiveDateString())
                                            .Replace("<CertificateDateEnd />",
                                                otheCertificates[1].GetExpirationDateString())
                                            .Replace("<CertificateIssuer />", otheCertificates[1].Issuer);
                                }
                                var openTag = "<table><tr><td style=\"width: 325px\" >";
                                var splitTag = "</td><td style=\"width: 20px\" ></td><td style=\"width: 325px\" >";
                                var closeTag = "</td></tr></table>";
                                // The company's certificate goes in the right column and the other
                                // one in the left. For example, when the signer's text contains
                                // the company INN, the signer's description is placed on the right
                                // and the second certificate's on the left.
                                var orgData = isOwnerOrg ? docInfo : ownerInfo;
                                var userData = isOwnerOrg ? ownerInfo : docInfo;
                                var addon = $"{openTag}{userData}{splitTag}{orgData}{closeTag}";
                                // The document body and the signature table are wrapped in a
                                // single html/body, and the result is written as UTF-8.
                                var tempHtml = $"<html><body>{Encoding.UTF8.GetString(pairState.data)}{addon}</body></html>";
                                tempStream.WriteData(Encoding.UTF8.GetBytes(tempHtml));
                                tempStream.Position = 0;
                            }
                            else
                            {
                                tempStream.WriteData(pairState.data);
                            }
                        }
                        else
                        {
                            tempStream.WriteData(pairState.data);
                        }
                        tempStream.Position = 0;
                        streams.Add(tempStream);
                    }
                    // All documents go to the PDF service together, in the order they were
                    // collected.
                    _pdfService.GetPdfFromHtmlsAndOpen(streams);
                }
                catch (Exception e)
                {
                    ErrorDialog.Raise($"Ошибка печати документов: {e.FullMessage()}");
                }
                finally
                {
                    // Streams are disposed whether or not the PDF conversion succeeded.
                    foreach (var stream in streams)
                    {
                        stream.Dispose();
                    }
                }
            }
            else
            {
                ErrorDialog.Raise("Не найдены документы для печати");
            }
            // Deleting recursively removes the unpacked files as well as the folder.
            Directory.Delete(tempPath, true);
        }

        private void UpdateAllRepresentedCertHandle()
        {
            // Collects certificate update activities for this company and for every available
            // company whose representative it is. Union with the single-item list keeps this
            // company first and skips duplicates.
            var activities = new List<IForCompanyActivity>();
            var companies = new List<ICompany>{_targetCompany};
            foreach (var c in companies.Union(_appState.CompaniesAvailableForCurrentUser.Where(c =>
                    c.RepresentedBy != null && c.RepresentedBy.Identifier == _targetCompany.Identifier)).ToList())
            {
                var activitiesForCompany = new Queue<IForCompanyActivity>();
                // Subscribers add activities through the callback while Publish runs. The queue is
                // read right after Publish, so only activities supplied during the publish call
                // are picked up.
                _eventAggregator.GetEvent<UpdateRepresentedActivityRequestEvent>()
                    .Publish(new UpdateRepresentedActivityRequestEvent(activity => activitiesForCompany.Enqueue(activity)));
                foreach (var activity in activitiesForCompany)
                {
                    activity.ForCompany(c);
                }
                activities.AddRange(activitiesForCompany);
            }

            // This method is also called from the save thread, so the progress dialog is shown
            // through the UI dispatcher. Every activity runs with no completion action.
            _runInUIAction(() =>
            {
                var host = _hostFactory.CreateHost();
                DialogRequest.Raise(host);
                _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
                _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                new ActivityRunReportingEventArg("Обновление сертификата зависимых компаний",
                                                 "Обновление сертификата зависимых завершено!",
                                                 activities.ToDictionary(x => (IActivity) x, x => (Action) null))
                {

                    // Publishing TreesCountersRecalsEvent with null after the progress view closes
                    // tells listeners to recount.
                    AfterProgressViewClosed = () =>
                    {
                        //Во избежание исключения, когда во время обновления одного из подчиненных компаний, родитель уже отображен
                        _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
                    }
                });

            });
        }

        private void ConfirmChangesHandler(bool closeAfterSave = false, bool useValidation = true)
        {
            // Busy is set here and cleared either by the save's finally block, by a cancel in the
            // continue-save dialog, or by the catch below.
            IsBusy = true;

            try
            {
                // Values held outside the entity (group, certificate thumbprint, INN and OGRN
                // copies, dictionary selections) are pushed into it before anything is validated
                // or saved.
                _targetCompany.CompanyGroup = _selectedGroup;
                _targetCompany.CeoCertificateThumbprint = CeoCertificateBox.CertificateThumbprint;
                _targetCompany.InnString = _innString;
                _targetCompany.OgrnString = _ogrnString;

                // The dictionary codes are written only when the company has a Codes object.
                if (_targetCompany.Codes != null)
                {
                    _targetCompany.Codes.OKTMO = _dictionaryOKTMOViewModel.SelectedValue;
                    _targetCompany.Codes.OKVED = _dictionaryOKVEDViewModel.SelectedValue;
                    _targetCompany.Codes.OKATO = _dictionaryOKATOViewModel.SelectedValue;
                }

                // The certificate box is validated once here, and the result is passed through to
                // ValidateCompany and RunSaveCompany.
                var isCertValid = CeoCertificateBox.Validate();
                if (_settings.GetSetting<bool>("UI:AnalysisPage.IsShowPage") && isCertValid)
                {
                    // When the analysis page is enabled and the certificate is valid, a changed
                    // certificate or an import first runs the analysis update in a progress
                    // dialog. The method returns at once, and saving continues from
                    // AfterProgressViewClosed with RunSaveCompany's default validation.
                    if (_isCertChanged || _isImportMode)
                    {
                        var host = _hostFactory.CreateHost();
                        DialogRequest.Raise(host);
                        _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
                        var updateActivity = _activitiesSet.GetUpdateAnalysisAvaibleActivityForCompany(_targetCompany);
                        _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                        new ActivityRunReportingEventArg("Аналитика", "Обновление параметров завершено!",
                                                         new Dictionary<IActivity, Action>
                                                         {
                                                             {updateActivity, () => { }}
                                                         })
                        {

                            // If the analysis activity halted, the user chooses whether to save
                            // anyway. Cancel only clears the busy state.
                            AfterProgressViewClosed = () =>
                            {
                                if (updateActivity.IsHalted)
                                {
                                    ConfirmContinueSaveDialog
                                        .Raise(CommandInfo.GetInfo("utility:OKCommand", () =>
                                                                  RunSaveCompany(closeAfterSave, isCertValid)),
                                               CommandInfo.GetInfo("utility:CancelCommand",
                                                                   () => { IsBusy = false; }));
                                }
                                else
                                {
                                    RunSaveCompany(closeAfterSave, isCertValid);
                                }
                            }
                        });
                        return;
                    }
                }
                // The direct path, used when no analysis update is needed.
                RunSaveCompany(closeAfterSave, isCertValid, useValidation);
            }
            catch (Exception exception)
            {
                ShowError(exception);
                IsBusy = false;
            }
        }

        private void ConfirmChangesAndCloseHandler()
        {
            ConfirmChangesHandler(true);
        }

        private void AskIfHaveChangesAndGoBack()
        {
            // Read-only pages and pages without tracked changes go back straight away. Otherwise
            // OK saves and closes, and Cancel discards the changes and goes back.
            if (IsReadOnly == false && HasBeenChenged())
            {
                ConfirmCloseDialog.Raise(
                    CommandInfo.GetInfo("utility:OKCommand", ConfirmChangesAndCloseHandler), 
                    CommandInfo.GetInfo("utility:CancelCommand", NavigateGoBack));
            }
            else
            {
                NavigateGoBack();
            }
        }

        private void RereleaseCertHandle()
        {
            // Opens the certificate re-release wizard in a host dialog. The context gives the
            // wizard the host region name, the edit mode, the company's INN and the company
            // itself.
            var wizardContext = new WizardContext();
            var host = _hostFactory.CreateHost();
            WizardDialog.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.MainCrmRegWizardView);
            wizardContext.AddItem("HostRegionName", host.RegionName);
            wizardContext.AddItem("Mode", ReleaseCertMode.EditCompany);
            wizardContext.AddItem("CompanyINN", _targetCompany.InnString);
            wizardContext.AddItem("EditedCompany", _targetCompany);
            // When the wizard finishes, its certificate is placed in the CEO certificate box.
            // ConfirmChangesHandler copies that box's thumbprint into the company at save.
            wizardContext.AddItem<Action<X509Certificate2>>("OnCompleteAction", companyCert =>
            {
                CeoCertificateBox.Certificate = companyCert;
            });
            // The wizard's steps and greeting views are navigated into fixed regions, and the
            // greeting step is started through StepEvent.
            _regionManager.RequestNavigate("inf:CrmRegWizardStepsRegion", ViewNames.StepsWizardView);
            _regionManager.RequestNavigate("inf:CrmRegWizardRegion", ViewNames.CrmRegWizardWithContract_GreetingsStepView);
            _eventAggregator.GetEvent<StepEvent>().Publish(
                new StepEvent.Payload(StepType.Greetings, wizardContext));
        }

        //Синхронизация общих параметров
        private void DoSyncCommonParameters()
        {
            // Server sync starts only from the saved state and needs a sync identifier. Sync
            // overwrites fields, so unsaved edits would be lost.
            if (HasBeenChenged())
            {
                InfoDialog.Raise("Необходимо сохранить изменения в компании перед синхронизацией.");
                return;
            }

            if (string.IsNullOrEmpty(_targetCompany.SyncIdentifier))
            {
                ErrorDialog.Raise(Text.ErrEmptySyncIdentifier);
                return;
            }

            // The server request runs inside RunBusy. Dialogs from inside the body go through
            // _runInUIAction.
            RunBusy(() =>
            {
                try
                {
                    _syncService.GetCompanyParametersFromServer(_targetCompany);
                    _eventAggregator.GetEvent<SyncCompletedEvent>()
                        .Publish(_targetCompany);
                }
                catch (Exception ex)
                {
                    // A failure marks the company's sync state as Error on the entity only. That
                    // state is not saved here.
                    _targetCompany.SyncState = SyncStates.Error;
                    _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
                    _runInUIAction.Invoke(() => ErrorDialog.Raise($"Ошибка синхронизации: {ex.Message}"));
                }
                // Whether the request succeeded or failed, the INN and OGRN copies are reloaded
                // from the entity and all bound properties are refreshed, because the server may
                // have changed them.
                _runInUIAction.Invoke(()=> { InnString = _targetCompany.InnString; OgrnString = _targetCompany.OgrnString; });
                _runInUIAction(RaiseCommonProperties);
                _runInUIAction(RaiseAdditionalDetails);
            });
        }

        //Полная синхронизация
        private void DoSyncAll()
        {
            if (HasBeenChenged())
            {
                InfoDialog.Raise("Необходимо сохранить изменения в компании перед синхронизацией.");
                return;
            }

            if (string.IsNullOrEmpty(_targetCompany.SyncIdentifier))
            {
                ErrorDialog.Raise(Text.ErrEmptySyncIdentifier);
                return;
            }

            // A full sync runs as a reporting activity in a progress dialog. When the activity
            // needs the user to pick something, its view is added to a second host dialog.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
            var activity = _activitiesSet.GetSyncActivity(_targetCompany, view =>
            {
                var hostSync = _hostFactory.CreateHost();
                ChooseSyncDialogRequest.Raise(hostSync);
                _regionManager.AddToRegion(hostSync.RegionName, view);
            });
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
              new ActivityRunReportingEventArg("Синхронизация",
                                               "Синхронизация завершена",
                                               new Dictionary<IActivity, Action>
                                               {
                                                   {
                                                       activity, () =>
                                                       {
                                                           // The completion action refreshes the bound copies
                                                           // and notifies listeners in the same way as
                                                           // DoSyncCommonParameters.
                                                           _runInUIAction(()=> { InnString = _targetCompany.InnString; OgrnString = _targetCompany.OgrnString; });
                                                           _runInUIAction(RaiseCommonProperties);
                                                           _runInUIAction(RaiseAdditionalDetails);
                                                           _eventAggregator.GetEvent<SyncCompletedEvent>().Publish(_targetCompany);
                                                       }
                                                   }
                                               }));

        }


        private void CreateSyncAccountHandle()
        {
            if (HasBeenChenged())
            {
                InfoDialog.Raise("Необходимо сохранить изменения в компании перед синхронизацией.");
                return;
            }

            // Creating an account needs saved changes, an INN and an OGRN, plus a CEO certificate
            // unless the company is represented.
            if (string.IsNullOrEmpty(InnString))
            {
                ErrorDialog.Raise("Необходимо заполнить ИНН");
                return;
            }

            if (string.IsNullOrEmpty(OgrnString))
            {
                ErrorDialog.Raise("Необходимо заполнить ОГРН");
                return;
            }

            if (CeoCertificateBox.Certificate == null && _targetCompany.RepresentativeMode != RepresentativeModeEnum.Represented)
            {
                ErrorDialog.Raise("Необходимо выбрать сертификат руководителя");
                return;
            }

            try
            {
                // If the server has no account for the company, one is created straight away.
                // Otherwise the user picks an existing account or asks for a new one.
                if (!_syncService.IsCompanyExist(_targetCompany))
                {
                    DoCreateSyncAcc();
                }
                else
                {
                    // Picking an existing account only sets the entity's sync identifier; it is
                    // stored at the next save. Asking for a new account calls DoCreateSyncAcc.
                    var selectSyncAccVm = new SelectSyncAccViewModel(_syncService.GetExistingAccounts(_targetCompany),
                        acc =>
                        {
                            _targetCompany.SyncIdentifier = acc.AccountIdentifier;
                            RaisePropertyChanged(() => SyncIdentifier);
                        },
                        DoCreateSyncAcc);
                    var selectSyncAccView = new SelectSyncAccView(selectSyncAccVm);
                    var host = _hostFactory.CreateHost();
                    SelectSyncProfileDialogRequest.Raise(host);
                    _regionManager.AddToRegion(host.RegionName, selectSyncAccView);
                    
                }
            }
            catch (Exception e)
            {
                _logger.Log(e.FullMessage(), Category.Exception, Priority.Medium);
                ErrorDialog.Raise($"Ошибка создания аккаунта: {e.Message}");
            }
        }

        private void OffSync()
        {
            // After confirmation, sync is switched off on the entity, and the server account
            // removal is left to the next save through _isSyncDisabled.
            ConfirmSyncOverrideDialog.Raise(Text.ConfirmOffSyncText,
                CommandInfo.GetInfo("utility:OKCommand", () =>
                {
                    IsAllowSync = false;
                    _isSyncDisabled = true;
                }));
        }

        /// <summary>
        /// Вытягивает данные из xml выписки егрюл
        /// </summary>
        private void GetEgrilParamsHandler()
        {
            try
            {
                // Looks the company up by the INN stored on the entity, not by the text currently
                // in the INN field.
                var companyData = GetCompanyInfoFromXMLStatement(_targetCompany.InnString);

                if (companyData.IsNotNull())
                {
                        // The values go through the property setters, so each field's error is
                        // cleared and the OGRN copy stays in step with the entity.
                        OgrnString = companyData.Ogrn;
                        LastName = companyData.LastName;
                        FirstName = companyData.FirstName;
                        MiddleName = companyData.MiddleName;
                        CompanyFullName = companyData.OrgFullName;
                        CompanyShortName = companyData.OrgShortName;
                    RaiseCommonProperties();
                    // Modules receive the whole statement so they can fill their own registration
                    // data, such as tax routes and fund numbers.
                    _eventAggregator.GetEvent<FillEgrulConnectionsDataEvent>().Publish(companyData);
                }
                else
                {
                    _runInUIAction(() => InfoDialog.Raise("По указанному ИНН данные не найдены"));
                }
            }
            catch (Exception exception)
            {
                ShowError(exception);
            }
        }

        private CompanyData GetCompanyInfoFromXMLStatement(string inn)
        {
            using (var helper = _wcfFactory.CreateUpdateServiceProxy())
            {
                // The service proxy is disposed when the using block ends, whatever the result.
                var companyData = helper.Proxy.GetCompanyInfoFromStatement(inn);
                    if (companyData != null)
                    {
                        // The service result is copied into a CompanyData. TaxRoutes is null when
                        // the service returned none, and otherwise each route keeps its main flag,
                        // KPP and tax code.
                        return new CompanyData
                        {
                            FirstName = companyData.FirstName,
                            PribevioRegNumbers = companyData.PribevioRegNumbers,
                            LastName = companyData.LastName,
                            MiddleName = companyData.MiddleName,
                            Ogrn = companyData.Ogrn,
                            OKPOs = companyData.OKPOs,
                            OrgFullName = companyData.OrgFullName,
                            OrgShortName = companyData.OrgShortName,
                            PfrRegNumbers = companyData.PfrRegNumbers,
                            TaxRoutes = companyData.TaxRoutes?.Select(
                                    
                                    r =>
                                    new RouteInfo
                                    {
                                        isMain = r.isMain,
                                        Kpp = r.Kpp,
                                        TaxCode = r.TaxCode
                                    }
                                    ).ToList()
                        };
                    }

                    // Null means nothing was found for this INN. Callers show an info message or
                    // fall back to the data they already have.
                    return null;
            }
        }

        private void HandleAddBankRequisites()
        {
            // The first requisite added to a company without any becomes the main one.
            var isMain = _targetCompany.BankRequisites.IsNull() || _targetCompany.BankRequisites.Count() == 0;

            // The empty record is added to the entity at once and wrapped in an adapter that
            // shares _errorsInfo.
            var requisites = _targetCompany.AddBankRequisites(string.Empty, string.Empty, string.Empty, string.Empty);
            requisites.IsMain = isMain;
            var adapter = new BankRequisitesAdapter(requisites, _errorsInfo);
            if (BankRequisites.IsNull())
            {
                BankRequisites = new ObservableCollection<IBankRequisitesAdapter>();
            }
            BankRequisites.Add(adapter);
        }

        private bool CanHandleAddBankRequisites()
        {
            // Adding is allowed while a company is loaded, the list exists and has fewer than six
            // rows, and every existing row has at least one field filled. For example, with two
            // rows of which one is blank, the command stays disabled until that row is filled. An
            // empty list always allows the first row.
            if (_targetCompany.IsNotNull() && BankRequisites.IsNotNull() && BankRequisites.Count < 6)
            {
                return BankRequisites.All(r => !r.Account.IsNullEmpty() || !r.BankName.IsNullEmpty() || !r.BIK.IsNullEmpty() || !r.KorrAccount.IsNullEmpty());
            }
            return false;
        }

        protected bool CanHandleRemoveBankRequisit(IBankRequisitesAdapter adapter)
        {
            // Removal is enabled for any selected row.
            return adapter != null;
        }
        private void HandleRemoveBankRequisites(IBankRequisitesAdapter adapter)
        {
            // The entity record is matched by identifier. When none matches, only the adapter is
            // removed from the view's list.
            var requisit = _targetCompany.BankRequisites.FirstOrDefault(r => r.Identifier == adapter.Identifier);
            if (requisit.IsNotNull())
            {
                // After removing the record from the entity, the first adapter currently in the
                // list is flagged as main.
                using (_uowService.GetReadonlyScope())
                {
                    _targetCompany.RemoveBankRequisit(requisit);
                    if (BankRequisites.Count > 0)
                    {
                        BankRequisites.First().IsMain = true;
                    }
                }
            }
            BankRequisites.Remove(adapter);
            RaisePropertyChanged(() => BankRequisites);


        }
        #endregion


        private void SubscribeEvents()
        {
            // All three subscriptions are made in the constructor and last as long as this
            // instance.
            _eventAggregator.GetEvent<CompanyEditEvent>().Subscribe(OnCompanySetOrCreateHandler);
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Subscribe(HandleSetModuleAction);
            _eventAggregator.GetEvent<CompanyForSyncRequest>().Subscribe(GiveCompanyAndStateForSync);
        }

        private void GiveCompanyAndStateForSync(CompanyForSyncRequest args)
        {
            // Request and response travel through the event payload: the requester reads the
            // company and the unsaved flag back after publishing.
            args.Company = _targetCompany;
            args.HasUnsavedChanges = HasBeenChenged();
        }

        /// <summary>
        /// Обработчик события выбора компании или создания новой компании
        /// </summary>
        /// <param name="compositCompanyAndModulArgs">Аргументы составного события открытия компании, созлания компании и открытия окна модуля налогов</param>
        private void OnCompanySetOrCreateHandler(CompositCompanyAndModulEventArgs compositCompanyAndModulArgs)
        {
            // The whole load runs inside RunBusy and ends by clearing IsBusy on the UI thread,
            // whether or not it failed.
            RunBusy(() =>
            {
                _closeCallback = compositCompanyAndModulArgs.CloseCallback;
                try
                {
                    // The first matching branch wins: no company means a new one; import without
                    // self-registration means import; then synchronization; then
                    // self-registration, which also covers an import with self-registration;
                    // anything else means ordinary editing.
                    if (compositCompanyAndModulArgs.Company == null)
                        _targetCompany = CreateNewCompanyAndTaxParams(string.Empty, string.Empty, string.Empty, compositCompanyAndModulArgs.TaxpayerType, compositCompanyAndModulArgs.RepresentativeMode, out _taxParams);
                    else
                    if (compositCompanyAndModulArgs.IsImport && compositCompanyAndModulArgs.IsSelfRegistration == false)
                        ConfigureForImportCompany(compositCompanyAndModulArgs);
                    else
                    if (compositCompanyAndModulArgs.IsSynchronization)
                        ConfigureForSyncCompany(compositCompanyAndModulArgs);
                    else
                    if (compositCompanyAndModulArgs.IsSelfRegistration)
                        ConfigureForSelfRegistration(compositCompanyAndModulArgs);
                    else
                        ConfigureForEdit(compositCompanyAndModulArgs);

                    // The checkbox is on when the saved setting holds this company's identifier.
                    UseCertForEgrul = _settings.GetSetting<string>("inf:CompanyForEgrulCertIdentifier") ==
                                      _targetCompany.Identifier.ToString();

                    using (_uowService.GetReadonlyScope())
                    {
                        // The page becomes read-only when the repository reports that the current
                        // user has no write access to this company.
                        IsReadOnly = _dalFacade.Repositories.CompaniesRepository.HasCurrentUserWriteAccess(_targetCompany) == false;
                    }
                    // Errors from the previous company are dropped before the bank requisite
                    // adapters are built on the same error store.
                    _errorsInfo.Clear();
                    SetBankRequisites();
                    
                    // Address boxes are filled only from addresses that exist. FillAddressControl
                    // returns null for an address whose checked fields are all empty.
                    if (_targetCompany.IsNotNull() && _targetCompany.Address != null) {
                        JuridicalAddress.Data = FillAddressControl(_targetCompany.Address);
                    }

                    if (_targetCompany.IsNotNull() && _targetCompany.RealAddress != null)
                    {
                        RealAddress.Data = FillAddressControl(_targetCompany.RealAddress);
                    }

                    // Only represented companies need the list of possible representatives.
                    if (_targetCompany.RepresentativeMode == RepresentativeModeEnum.Represented)
                        SetRepresentatives();

                    // Counters are fetched for representative companies outside CE-rep mode.
                    // RaiseCommonProperties below publishes them.
                    if (CanFillRepresentativeCounters)
                        FillRepresentativeCounters();

                    // Refreshes INN, OGRN and the type-dependent layout, and reloads the groups,
                    // before the general property refresh.
                    RaiseCompanyType();
                    RaiseCommonProperties();
                    RaiseAdditionalDetails();
                    if (_targetCompany.Codes != null)
                    {
                        DictionaryOKTMOViewModel.SelectedValue = _targetCompany.Codes.OKTMO;
                        DictionaryOKVEDViewModel.SelectedValue = _targetCompany.Codes.OKVED;
                        DictionaryOKATOViewModel.SelectedValue = _targetCompany.Codes.OKATO;
                    }
                    // The tracked properties are registered only after the values are loaded and
                    // raised.
                    SetupObserver();
                    if (IsCERepMode)
                    {
                        // In CE-rep mode generated data is editable, and this is set before
                        // modules receive CompanyForEditLoadedEvent.
                        IsAllowEditGeneratedData = true;
                    }

                    // The certificate is loaded last; this also registers its thumbprint with the
                    // change observer.
                    SetupCertificateBox();

                    // Modules receive the change observer and callbacks, so their own edits count
                    // as unsaved changes and can update the KPP and PRIBEVIO state here.
                    _eventAggregator
                        .GetEvent<CompanyForEditLoadedEvent>().Publish(
                            new CompanyForEditLoadedEvent
                            {
                                Company = _targetCompany,
                                WorkMode = Mode,
                                IsSelfRegistrationCompany = IsSelfRegistrationMode,
                                IsReadOnly = IsReadOnly,
                                ChangeObserver = _changeObserver,
                                IsImport = compositCompanyAndModulArgs.IsImport,
                                CompanyData = compositCompanyAndModulArgs.CompanyData,
                                IsAllowEditGeneratedData = IsAllowEditGeneratedData,
                                CanRegistrateOnServer = CanUserRegistrateConnections,
                                OnKppAvailabilityChanged = OnKppAvailabilityChanged,
                                OnMainKppChanged = OnMainKppChanged,
                                OnActivePribevio = OnActivePribevio
                            });

                }
                catch (Exception exception)
                {
                    // Load errors are logged and shown, but the page stays open with whatever
                    // state was reached.
                    ShowError(exception);
                }

                _runInUIAction(() => IsBusy = false);
            });
        }


        private void OnKppAvailabilityChanged(bool isAvailable)
        {
            // Callback for modules: shows or hides the main KPP input.
            IsMainKppAvailable = isAvailable;
            RaisePropertyChanged(() => IsMainKppAvailable);
        }
        private void OnMainKppChanged(string newKpp)
        {
            // Goes through the MainKpp setter, so the value is stored as null when empty and its
            // error is cleared.
            MainKpp = newKpp;
        }

        private void OnActivePribevio(bool isActive)
        {
            // Stores whether a module reports active directions, which blocks clearing the
            // employees flag, and refreshes that checkbox.
            isActivePribevio = isActive;
            RaisePropertyChanged(() => CheckHasEmployeesEnabled);
        }

        private void HandleSetModuleAction(SetModuleEditingCompanyActionEvent handledEvent)
        {
            // Every ModuleType used by SetParts has exactly one part. An event for a type without
            // a part makes First throw.
            var mPart = _companyParts.OfType<ModuleCompanyPart>()
                .First(p => p.Module == handledEvent.ModuleType);
            mPart.SaveAction = handledEvent.SaveAction;
            mPart.RegistrationFunc = handledEvent.RegistrationAction;
            mPart.ChangeCertificateAction = handledEvent.ChangeCertificateAction;
            mPart.RefreshCertOnServFunc = handledEvent.RefreshCertOnServActions;
            mPart.ValidationFunc = handledEvent.Validation;
            // Visibility is re-evaluated because a module may register after the parts were first
            // shown.
            mPart.RaiseVisible();
        }

        /// <summary>
        /// Сохранение компаниии
        /// </summary>
        /// <param name="closeAfterSave"></param>
        /// <param name="isCertValid"></param>
        private void RunSaveCompany(bool closeAfterSave, bool isCertValid, bool useValidation = true)
        {
            // The save runs on its own background thread so the UI stays responsive. It is stored
            // so that navigating away or finalizing can abort it. Every dialog inside goes through
            // _runInUIAction.
            _saveCompanyThread = new Thread(() =>
            {
                try
                {
                    // A failed validation returns early. The finally block still clears IsBusy,
                    // and because Errors is then non-empty the page does not close.
                    if (useValidation && !ValidateCompany(isCertValid))
                    {
                        return;
                    }

                    // Outside self-registration, subscribers to CorrectCompanyBeforeSaveInfoEvent
                    // may adjust the company or halt the save.
                    if (IsSelfRegistrationMode == false && !CorrectCompany())
                    {
                        return;
                    }

                    // Server-side work happens before the local save. In edit mode a changed
                    // certificate runs every module's certificate refresh, and for a
                    // representative the represented companies too. Otherwise every module's
                    // registration callback runs. Any failure aborts the save through the outer
                    // catch.
                    if (CanUserRegistrateConnections)
                    {
                        if (_isCertChanged && this._mode != WorkMode.Create)
                        {
                            ExecuteActionsInTasks(
                                _companyParts.OfType<ModuleCompanyPart>()
                                    .Where(p => p.RefreshCertOnServFunc != null)
                                    .Select(p => p.RefreshCertOnServFunc).ToArray());
                            if(IsRepresentative)
                                UpdateAllRepresentedCertHandle();

                        }
                        else
                        {
                            ExecuteActionsInTasks(
                                _companyParts.OfType<ModuleCompanyPart>().Where(p => p.RegistrationFunc != null).Select(p => p.RegistrationFunc).ToArray());
                        }
                    }
                    // The error text and the tracked changes are cleared before the repository
                    // save. The outer catch fills Errors again if a later step fails.
                    Errors = "";
                    _changeObserver.Reset();

                    // The company is saved and committed in one scope, then refreshed in a second
                    // scope so that the entity carries the stored state.
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Changes))
                    {
                        _dalFacade.Repositories.CompaniesRepository.Save(_targetCompany);
                        scope.Commit();
                    }
                    using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Changes))
                    {//для полноценной перезагрузки
                        _dalFacade.Repositories.CompaniesRepository.Refresh(_targetCompany);
                    }

                    // Any cached instance with the same identifier is swapped for the saved one,
                    // so other views see the current entity.
                    _appState.CompaniesAvailableForCurrentUser
                        .RemoveAll(e => e.Identifier == _targetCompany.Identifier);
                    _appState.CompaniesAvailableForCurrentUser
                        .Add(_targetCompany);
                    // Tax params, the reporting settings dialog and the module save actions are
                    // saved in this block. The finally below publishes the completion events even
                    // if one of them throws; that exception then reaches the outer catch.
                    try
                    {
                        _eventAggregator.GetEvent<SetTaxParamsEvent>().Publish(new SetTaxParamsEvent { TaxParams = _taxParams });
                        using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Changes))
                        {
                            _dalFacade.Repositories.TaxparamsRepository.Save(_taxParams);
                            scope.Commit();
                        }

                        _reportingSettingsViewModel?.Save(_taxParams);

                        var actionsForSave = _companyParts.OfType<ModuleCompanyPart>().Where(p=>p.SaveAction!=null)
                            .Select(p => p.SaveAction).ToArray();

                        // Outside demo mode the module saves run in parallel, and the first
                        // failure is rethrown after all of them finish. In demo mode they run one
                        // by one on this thread.
                        if(!_variableResources.IsDemoMode)
                        {
                            ExecuteActionsInTasks(actionsForSave);
                        }
                        else
                        {
                            actionsForSave.Foreach(a=>a());
                        }

                        oldCertThumbprint = _targetCompany.CeoCertificateThumbprint;
                        // Keeps the EGRUL certificate setting consistent. If it points to this
                        // company and the checkbox is now off, it is cleared; if the checkbox is
                        // on, it is set to this company, replacing any other company's identifier.
                        if (_settings.GetSetting<string>("inf:CompanyForEgrulCertIdentifier") ==
                            _targetCompany.Identifier.ToString() && UseCertForEgrul == false)
                        {
                            _settings.SaveSetting<string>("inf:CompanyForEgrulCertIdentifier", string.Empty);
                        }
                        else if (UseCertForEgrul)
                        {
                            _settings.SaveSetting<string>("inf:CompanyForEgrulCertIdentifier",
                                _targetCompany.Identifier.ToString());
                        }
                    }
                    finally
                    {
                        // Listeners learn about the save, and the analysis company list is
                        // updated, on the UI thread using the mode as it was before saving.
                        _runInUIAction(() =>
                            {
                                _eventAggregator
                                    .GetEvent<CompanyEditCompleteEvent>()
                                    .Publish(new CompanyEditCompleteEventArgs(_targetCompany, _mode));
                                _eventAggregator
                                    .GetEvent<UpdateAnalysisCompaniesAvaibleEvent>()
                                    .Publish(new UpdateAnalysisCompaniesAvaibleEventArg(new List<ICompany> {_targetCompany}, _mode));
                            });
                    }

                    
                    
                    // The history entry is written after the events, and uses Create or Edit
                    // according to the mode before the switch below.
                    _userHistoryService.WriteHistory(
                        Mode == WorkMode.Create ? UserActionType.CreateCompany : UserActionType.EditCompany,
                        $"Id={_targetCompany.Identifier},Inn={_targetCompany.InnString}");

                    // After the first successful save the page turns into an editor, so a later
                    // save updates the same company.
                    if (Mode == WorkMode.Create)
                    {
                        Mode = WorkMode.Edit;
                    }

                    // With sync allowed, the user is asked whether to push the company when the
                    // sync service says it is needed. With sync off and a removal scheduled, the
                    // server account is deleted instead.
                    if (_targetCompany.IsAllowSync)
                    {
                        if (_syncService.IsNeedSyncCompany(_targetCompany))
                        {
                            // The save thread blocks on this event until the user answers the
                            // dialog shown on the UI thread. Every button, closing included, must
                            // set it, otherwise the thread waits forever.
                            var answer = false;
                            var waiter = new AutoResetEvent(false);
                            _runInUIAction(()=>
                            {
                                ConfirmSyncDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", () =>
                                {
                                    answer = true;
                                    waiter.Set();
                                }),
                                CommandInfo.GetInfo("utility:CancelCommand", () =>
                                {
                                    answer = false;
                                    waiter.Set();
                                }),
                                CommandInfo.GetInfo("utility:CloseCommand", () => waiter.Set()));
                            });

                            // The save thread blocks here until one of the three dialog commands
                            // sets the event.
                            waiter.WaitOne();
                            if (answer)
                            {
                                try
                                {
                                    // The full push may ask the user to confirm overwriting data.
                                    // That dialog is shown on the UI thread with the service's own
                                    // OK and Cancel actions.
                                    _syncService.FullSyncCompanyToServer(_targetCompany, new ProgressReportBackground(),
                                        (text, actionOk, actionCancel) =>
                                        {
                                            _runInUIAction(() =>  ConfirmSyncOverrideDialog.Raise(text,
                                                CommandInfo.GetInfo("utility:OKCommand", actionOk),
                                                CommandInfo.GetInfo("utility:CancelCommand", actionCancel)));
                                        });
                                    _eventAggregator.GetEvent<SyncStateChangedEvent>().Publish(_targetCompany);
                                }
                                catch (Exception ex)
                                {
                                    // A failed push is recorded by saving the company again with
                                    // SyncState set to Error.
                                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Changes))
                                    {
                                        //обновляем состояние синхронизации
                                        _targetCompany.SyncState = SyncStates.Error;
                                        _dalFacade.Repositories.CompaniesRepository.Save(_targetCompany);
                                        scope.Commit();
                                    }
                                    ShowError(ex);
                                }
                                finally
                                {
                                    // The sync state and date are refreshed whether the push
                                    // succeeded or failed.
                                    RaisePropertyChanged(() => SyncState);
                                    RaisePropertyChanged(() => LastDateSync);
                                }
                            }
                        }
                    }
                    else
                        if (_isSyncDisabled && !string.IsNullOrEmpty(_targetCompany.SyncIdentifier))
                    {
                        try
                        {
                            // Removes the account on the server. Success clears the scheduled flag
                            // and tells listeners that the account was deleted; failure is logged
                            // and shown, and the flag stays set for the next save.
                            _syncService.DisableSync(_targetCompany);
                            RaisePropertyChanged(() => SyncState);
                            RaisePropertyChanged(() => LastDateSync);
                            RaisePropertyChanged(() => SyncIdentifier);
                            _eventAggregator.GetEvent<SyncAccountDeletedEvent>().Publish(_targetCompany);
                            _isSyncDisabled = false;
                        }
                        catch (Exception ex)
                        {
                            _logger.Log(ex.Message, Category.Exception, Priority.Medium);
                            _runInUIAction(()=> ErrorDialog.Raise($"Ошибка удаления аккаунта с сервера синхронизации: {ex.Message}"));
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any failure from validation to saving sets Errors, which also keeps the page
                    // open below.
                    Errors = "Ошибка сохранения компании";
                    ShowError(exception);
                }
                finally
                {
                    // Busy is cleared from the save thread whatever happened before.
                    IsBusy = false;
                }

                // With close requested, the page goes back only after a save that left no error
                // text.
                if (closeAfterSave && string.IsNullOrEmpty(Errors))
                {
                    _runInUIAction(NavigateGoBack);
                }
            });

            // As a background thread, the save does not keep the process alive on exit.
            _saveCompanyThread.IsBackground = true;
            _saveCompanyThread.Start();
        }

        private bool ValidateCompany(bool isCertValid)
        {
            if (!isCertValid)
            {
                // A failed certificate check puts the certificate box's own message into the error
                // store, so the box shows it.
                _errorsInfo[() => CeoCertificateBox] = CeoCertificateBox.Error;
                _runInUIAction(() => RaisePropertyChanged(() => CeoCertificateBox));
            }

            // The common checks run first, then each module's validation. Any failure makes the
            // whole company invalid.
            var validComapny = CommonCompanyValidate() & isCertValid;
            var hasModuleDefined = false;
            // A module's ValidationFunc returns null when the module is not set up for this
            // company. Any non-null result counts as a defined direction, and false marks the
            // company invalid. For example, results (null, true, false) give a defined direction
            // and an invalid company.
            foreach (var moduleCompanyPart in _companyParts.OfType<ModuleCompanyPart>().ToArray())
            {
                if (moduleCompanyPart.ValidationFunc != null)
                {
                    var result = moduleCompanyPart.ValidationFunc();
                    if (result != null)
                    {
                        hasModuleDefined = true;
                        if (!result.Value)
                        {
                            validComapny = false;
                        }

                    }
                }
            }

            if (!validComapny)
            {
                Errors = "Корректно заполните необходимые поля";
                return false;
            }

            // At least one module must report itself as set up, otherwise saving is refused with a
            // dialog.
            if (!hasModuleDefined)
            {
                Errors = "Создайте хотя бы одно направление сдачи отчетности";
                _runInUIAction(() => ErrorDialog.Raise(Errors));
                return false;
            }

            // When the company will be registered on the server, the juridical address must be
            // filled. If it is not, an attempt is made to fetch it using the CEO certificate
            // before failing.
            if (IsSelfRegistrationMode || CanUserRegistrateConnections)
            {
                if (_targetCompany.Address == null || _targetCompany.Address.RegionCode.IsNullEmpty() || IsFillAddress(_targetCompany.Address) == false)
                {
                    if (GetAddressFromCRM() == false)
                    {
                        Errors = "Необходимо заполнить адрес на вкладке дополнительных реквизитов";
                        return false;
                    }
                }
            }

            return true;
        }

        private bool IsFillAddress(IAddress address)
        {
            // An address counts as filled when its region code is one of the two codes in
            // IsConstraintsAddress, or when it has a city or a locality. For example, region "50"
            // with only a locality filled passes, while region "50" with neither fails.
            if (IsConstraintsAddress(address) || (!IsConstraintsAddress(address) &&
                                              (!address.City.IsNullEmpty() || !address.Locality.IsNullEmpty())))
            {
                return true;
            }

            return false;
        }


        private bool IsConstraintsAddress(IAddress address)
        {
            // Only these two exact region code strings qualify. A padded or otherwise different
            // form does not.
            if (address.RegionCode == "78" || address.RegionCode == "77")
            {
                return true;
            }

            return false;
        }


        private bool CommonCompanyValidate()
        {
            // Clears all stored errors and re-raises a notification for each property name of the
            // company type, so previously shown messages disappear before the new ones are set.
            ErrorsClear(_targetCompany);
            var errorMessages = new List<string>();
            // Attribute-based validation of the entity through the Enterprise Library validation
            // block. Each result carries the property name as Key.
            var validationResult = Validation.Validate(_targetCompany);
            foreach (var validationRes in validationResult)
            {
                // Name errors depend on the company type: the full name is required only from
                // organizations, and the first and last names only from individuals. Any other key
                // is always reported.
                switch (validationRes.Key)
                {
                    case "CompanyFullName":
                        if (_targetCompany.TaxpayerType == TaxpayerTypeEnum.Organization)
                        {
                            _errorsInfo[validationRes.Key] = validationRes.Message;
                            errorMessages.Add(validationRes.Message);
                        }
                        break;
                    case "FirstName":
                    case "LastName":
                        if (_targetCompany.TaxpayerType != TaxpayerTypeEnum.Organization)
                        {
                            _errorsInfo[validationRes.Key] = validationRes.Message;
                            errorMessages.Add(validationRes.Message);
                        }
                        break;
                    default:
                        _errorsInfo[validationRes.Key] = validationRes.Message;
                        errorMessages.Add(validationRes.Message);
                        break;
                }
                RaisePropertyChanged(validationRes.Key);
            }
            // Enabled sync needs an identifier.
            if (_targetCompany.IsAllowSync && string.IsNullOrEmpty(_targetCompany.SyncIdentifier))
            {
                var message = "Необходимо заполнить идентификатор";
                _errorsInfo[() => SyncIdentifier] = message;
                errorMessages.Add(message);
                // The sync tab is opened only when this is the first error collected, so it does
                // not steal focus from an earlier tab's error.
                if (errorMessages.Count == 1)
                {
                    SyncParamsPart.IsSelected = true;
                }
                RaisePropertyChanged(() => SyncIdentifier);
            }

            if (_targetCompany.IsAllowSync && !string.IsNullOrEmpty(_targetCompany.SyncIdentifier))
            {
                using (_uowService.GetReadonlyScope())
                {
                    // The identifier must be unique. For example, if company A stores "X" and
                    // company B is saved with "X", B is rejected, while re-saving A alone passes
                    // because its own identifier is excluded.
                    if (
                        _dalFacade.Repositories.CompaniesRepository.GetShortInfos(new CompanyQueryParam
                            {SyncIdentifier = _targetCompany.SyncIdentifier}).ToList()
                            .Any(c => c.Identifier != _targetCompany.Identifier))
                    {
                        var message = "У другой компании уже используется этот идентификатор синхронизации";
                        _errorsInfo[() => SyncIdentifier] = message;
                        errorMessages.Add(message);
                        if (errorMessages.Count == 1)
                        {
                            SyncParamsPart.IsSelected = true;
                        }

                        RaisePropertyChanged(() => SyncIdentifier);
                    }
                }
                
            }

            // A represented company must name its representative.
            if (_targetCompany.RepresentativeMode == RepresentativeModeEnum.Represented && _targetCompany.RepresentedBy == null)
            {
                var message = "Необходимо указать УП";
                _errorsInfo[() => RepresentedBy] = message;
                errorMessages.Add(message);
                RaisePropertyChanged(() => RepresentedBy);
            }

            // A single blank row is dropped before validation, so an unused row added by the Add
            // command does not count as an error.
            ClearEmptyBankRequisites();
            BankRequisitesValidate(errorMessages);

            // Organizations need a main KPP of exactly nine digits: "123456789" passes, while
            // "12345678" or "12345678A" fail.
            if (_targetCompany.TaxpayerType == TaxpayerTypeEnum.Organization)
            {
                if (string.IsNullOrEmpty(MainKpp) || !Regex.IsMatch(MainKpp, "^[0-9]{9}$"))
                {
                    var message = "Необходимо корректно заполнить КПП";
                    _errorsInfo[() => MainKpp] = message;
                    errorMessages.Add(message);
                    RaisePropertyChanged(() => MainKpp);
                }
            }

            // validComapny is true when at least one error message was collected; the method
            // returns its negation.
            var validComapny = errorMessages.Count > 0;
            Errors = validComapny ? "Корректно заполните необходимые поля" : "";

            // All three tab flags are reset first and then set again only for the tabs that hold
            // errors.
            MainRequisitesPart.SetValidationErrors(false);
            AdditionalRequisitesPart.SetValidationErrors(false);
            SyncParamsPart.SetValidationErrors(false);

            if (validComapny)
            {
                // Property names treated as belonging to the main tab. Any other validation key
                // marks the additional requisites tab.
                var mainPartProperties = new[]
                {
                    "FirstName", "LastName", "MiddleName", "CompanyFullName", "CompanyShortName",
                    "Comment", "InnString", "OgrnString", "CeoCertificateBox"
                };
                if (validationResult.Any(r => mainPartProperties.Contains(r.Key)) || _errorsInfo[() => RepresentedBy] != null)
                {
                    MainRequisitesPart.SetValidationErrors(true);
                }

                if (validationResult.Any(r => !mainPartProperties.Contains(r.Key)) || _errorsInfo[() => BankRequisites] != null || _errorsInfo[() => MainKpp] != null)
                {
                    AdditionalRequisitesPart.SetValidationErrors(true);
                }

                if (_errorsInfo[() => SyncIdentifier] != null)
                {
                    SyncParamsPart.SetValidationErrors(true);
                }
            }

            return !validComapny;
        }

        private void BankRequisitesValidate(List<string> errorMessages)
        {
            // Each adapter is validated on its own. Per-field messages go into the adapter's own
            // error info, and a summary message goes into the page's store under BankRequisites.
            foreach (var bankRequisit in BankRequisites)
            {
                var valres = bankRequisit.Validate();
                var errorBIK = valres.GetValidationResultsFor(()=>bankRequisit.BIK);
                var errorAccount = valres.GetValidationResultsFor(()=>bankRequisit.Account);
                var errorKorrAccount = valres.GetValidationResultsFor(()=>bankRequisit.KorrAccount);
                    // A field is treated as valid when the validation results hold nothing for it.
                    bool isBikValid = errorBIK.IsNull() || !errorBIK.Any();
                bool isAccountValid = errorAccount.IsNull() || !errorAccount.Any();
                bool isKorrAccountValid = errorKorrAccount.IsNull() || !errorKorrAccount.Any();
                if (valres.IsValid == false)
                {
                     
                    // Valid fields get an empty string, so messages from earlier validations are
                    // cleared.
                    bankRequisit.Errorinfo[() => bankRequisit.BIK] = isBikValid ? String.Empty : errorBIK.FirstOrDefault().Message;
                    bankRequisit.Errorinfo[() => bankRequisit.Account] = isAccountValid ? String.Empty : errorAccount.FirstOrDefault().Message;
                    bankRequisit.Errorinfo[() => bankRequisit.KorrAccount] = isKorrAccountValid ? String.Empty : errorKorrAccount.FirstOrDefault().Message;
                }
                // A row is bad when it fails validation or when all four fields are blank. For
                // example, a row with only a bank name passes this check as long as validation
                // succeeds.
                if (!valres.IsValid 
                    || (bankRequisit.KorrAccount.IsNullEmpty() 
                    && bankRequisit.Account.IsNullEmpty() 
                    && bankRequisit.BankName.IsNullEmpty() 
                    && bankRequisit.BIK.IsNullEmpty()))
                {
                    _errorsInfo[() => BankRequisites] = "Некорректный банковский реквизит";
                    errorMessages.Add("Некорректный банковский реквизит");
                }
                // Each row re-raises its bindings so the new per-field messages appear.
                bankRequisit.RaiseChanged();
            }
        }


        private void ConfigureNavigationDispatcher()
        {
            // Registers the close button with the page navigation dispatcher: the first delegate
            // reports unsaved changes, and the second gets that delegate and answers the close
            // request.
            _pagenavigationDispatcher.Register(
                HeaderPartsNames.CloseButtonPart,
                () =>
                {
                    return HasBeenChenged();
                },
                (isSettingsChanged) =>
                {
                    // Runs on the UI thread. With changes, a dialog offers three outcomes; without
                    // changes, closing is allowed at once.
                    _runInUIAction(() =>
                    {
                        if (isSettingsChanged())
                        {
                            // OK saves and closes and allows the close; Cancel discards the
                            // changes, goes back and allows the close.
                            var saveCommand = CommandInfo.GetInfo("utility:OKCommand", () =>
                            {
                                ConfirmChangesAndCloseHandler();
                                _pagenavigationDispatcher.SetNavigationRequest(HeaderPartsNames.CloseRequestPart,
                                                                               true);
                            });
                            var closeCommand = CommandInfo.GetInfo("utility:CancelCommand", () =>
                            {
                                NavigateGoBack();
                                _pagenavigationDispatcher.SetNavigationRequest(HeaderPartsNames.CloseRequestPart, true);
                            });
                            // Closing the dialog itself refuses the close request, so the page
                            // stays open.
                            var closeView = CommandInfo.GetInfo("utility:CloseCommand", () =>
                            {
                                _pagenavigationDispatcher.SetNavigationRequest(HeaderPartsNames.CloseRequestPart, false);
                            });
                            ConfirmCloseDialog.Raise(saveCommand, closeCommand, closeView);
                        }
                        else
                        {
                            _pagenavigationDispatcher.SetNavigationRequest(HeaderPartsNames.CloseRequestPart, true);
                        }
                    });
                });
        }

        #region Такие делехи

        /// <summary>
        /// Настройка обработки представления
        /// </summary>
        private void SetupViewModel()
        {
            // The dialog requests are created once for the lifetime of the instance; the view
            // binds to these objects.
            ErrorDialog = new UserDialogRequest();
            ConfirmCloseDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmContinueSaveDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            SelectSyncProfileDialogRequest = new CanCloseUserDialogRequestt();
            ConfirmSyncDialog = new UserDialogRequest();
            ChooseSyncDialogRequest = new CanCloseUserDialogRequestt();
            ConfirmSyncOverrideDialog = new UserDialogRequest();
            WizardDialog = new CanCloseUserDialogRequestt();

            // A placeholder observer until a page navigation creates the real one.
            _changeObserver = new PropertyChangeObserver(() => { });

            SetParts();

            // The certificate box lives as long as this instance; its change event updates sync
            // permissions, the change flag and the module certificates.
            CeoCertificateBox = _certBoxFactory.CreateCertificateBox();
            CeoCertificateBox.OnCertificateChanged += CeoCertificateBox_OnCertificateChanged;

            // A certificate is required unless the company is represented. The check reads
            // _targetCompany when validation runs, so a company must be loaded by then.
            CeoCertificateBox.AddValidator(cert => cert != null || _targetCompany.RepresentativeMode == RepresentativeModeEnum.Represented, Text.RequiredField);
        }

        private void SetParts()
        {
            // Shared selection logic: selecting a part deselects every other part and re-raises
            // IsShowRequisites.
            Action<CompanyPart> unSelectOtherAction = partToSelect =>
            {
                _companyParts
                    .Except(partToSelect, false)
                    .Foreach(part => part.IsSelected = false);
                RaisePropertyChanged(() => IsShowRequisites);
            };

            // Each part gets the selection action and a visibility predicate. Tax params are
            // hidden for representatives, mail settings for represented companies, and sync
            // settings during self-registration.
            TaxitionParamsPart = new CompanyPart(unSelectOtherAction, () => _targetCompany.IsNotNull() && _targetCompany.RepresentativeMode != RepresentativeModeEnum.Representative);
            MailParamsPart = new CompanyPart(unSelectOtherAction, () => _targetCompany.IsNotNull() && _targetCompany.RepresentativeMode != RepresentativeModeEnum.Represented);
            SyncParamsPart = new ValidatedCompanyPart(unSelectOtherAction, () => _targetCompany.IsNotNull() && IsSelfRegistrationMode == false);

            // The workers and divisions tabs also publish OrgStructTabSelectedEvent with the
            // company and mode when selected, so the org-structure views load on demand.
            WorkersParamsPart = new CompanyPart(partToSelect =>
                                                {
                                                    unSelectOtherAction(partToSelect);
                                                    _eventAggregator.GetEvent<OrgStructTabSelectedEvent>().
                                                                    Publish(new OrgStructTabSelectedEventArg(_targetCompany,
                                                                                                             OrgStructTabs.
                                                                                                                 WorkerTab,
                                                                                                             Mode));
                                                }
                                                , () => true);
            DivisionsParamsPart = new CompanyPart(partToSelect =>
                                                        {
                                                            unSelectOtherAction(partToSelect);
                                                            _eventAggregator.GetEvent<OrgStructTabSelectedEvent>().
                                                                    Publish(new OrgStructTabSelectedEventArg(_targetCompany,
                                                                                                            OrgStructTabs.
                                                                                                                DivisionTab,
                                                                                                            Mode));
                                                        }
                                                  , () => true);
            // The documents tab is shown only when the company has certificate history.
            DocumentsPart = new CompanyPart(unSelectOtherAction, () => CertificatesHistory.Any());
            MainRequisitesPart = new ValidatedCompanyPart(unSelectOtherAction, () => true);
            AdditionalRequisitesPart = new ValidatedCompanyPart(unSelectOtherAction, () => true);
            ExternalMigrationPart = new CompanyPart(unSelectOtherAction, () => _settings.GetSetting<bool>("inf:ExternalMigrationIsActive"));
            ZendatraPart = new ModuleCompanyPart(ModuleType.Tax, unSelectOtherAction, () => true);
            PfrPart = new ModuleCompanyPart(ModuleType.Pfr, unSelectOtherAction, () => true);
            // The PRIBEVIO module is shown for organizations and for individuals with employees.
            PribevioPart = new ModuleCompanyPart(ModuleType.Pribevio, unSelectOtherAction, () => TypeHasEmployees || IsJuridical);
            FsgsPart = new ModuleCompanyPart(ModuleType.Fsgs, unSelectOtherAction, () => true);
            EdoPart = new ModuleCompanyPart(ModuleType.Edo, unSelectOtherAction, () => true);
            FsrarPart = new ModuleCompanyPart(ModuleType.Fsrar, unSelectOtherAction, () => true);
            TalrefenPart = new ModuleCompanyPart(ModuleType.Talrefen, unSelectOtherAction, () => true);
            CalviNiaPart = new ModuleCompanyPart(ModuleType.CalviNia, unSelectOtherAction, () => true);

            // Visibility refreshes and module callback lookups go through this array, so a part
            // missing from it would never be refreshed or found.
            _companyParts = new CompanyPart[]
            {
                TaxitionParamsPart,
                MailParamsPart,
                SyncParamsPart,
                WorkersParamsPart,
                DivisionsParamsPart,
                DocumentsPart,
                MainRequisitesPart,
                AdditionalRequisitesPart,
                ExternalMigrationPart,
                ZendatraPart,
                PfrPart,
                PribevioPart,
                FsgsPart,
                EdoPart,
                FsrarPart,
                TalrefenPart,
                CalviNiaPart
            };

            // The main requisites tab starts selected.
            MainRequisitesPart.IsSelected = true;
        }

        /// <summary>
        /// Конфигурируем под режим самостоятельной регистрации
        /// </summary>
        /// <param name="compositCompanyAndModulArgs"></param>
        private void ConfigureForSelfRegistration(CompositCompanyAndModulEventArgs compositCompanyAndModulArgs)
        {
            // Self-registration always creates a new company with a read-only certificate box, and
            // both self-registration and server registration enabled.
            _targetCompany = compositCompanyAndModulArgs.Company;
            Mode = WorkMode.Create;
            CeoCertificateBox.IsReadOnly = true;
            IsSelfRegistrationMode = CanUserRegistrateConnections = true;
            // A 12-character INN is treated as an individual entrepreneur. Only person names are
            // filled then, and any PRIBEVIO registration turns on the employees flag.
            var isIpInnLength = _targetCompany.InnString.Length == 12;
            var companyData = compositCompanyAndModulArgs.CompanyData;

            // Outside import, the EGRUL statement is fetched for the INN and merged with the
            // incoming data, which fills the gaps. When the statement is missing, the incoming
            // data is used as is.
            if (!compositCompanyAndModulArgs.IsImport)
            {
                var crmCompany = GetCompanyInfoFromXMLStatement(_targetCompany.InnString);
                if (crmCompany != null)
                {
                    companyData = MergeCompanyData(compositCompanyAndModulArgs.CompanyData, crmCompany);

                }
                else
                {
                    companyData = compositCompanyAndModulArgs.CompanyData;
                }
            }

            // For a non-12-character INN, OGRN and organization names are copied. Otherwise the
            // person's names, OGRN and short name are copied.
            if (!isIpInnLength)
            {
                _targetCompany.OgrnString = companyData.Ogrn;
                _targetCompany.CompanyFullName = companyData.OrgFullName;
                _targetCompany.CompanyShortName = companyData.OrgShortName;
            }
            else
            {
                _targetCompany.LastName = companyData.LastName;
                _targetCompany.FirstName = companyData.FirstName;
                _targetCompany.MiddleName = companyData.MiddleName;
                _targetCompany.OgrnString = companyData.Ogrn;
                _targetCompany.CompanyShortName = companyData.OrgShortName;

                // Going through the TypeHasEmployees setter also switches the taxpayer type to
                // having workers, and refreshes part visibility.
                if (companyData.PribevioRegNumbers.Count > 0)
                {
                    TypeHasEmployees = true;
                }
            }

            // The merged data replaces the incoming data, so CompanyForEditLoadedEvent carries it
            // to the modules.
            compositCompanyAndModulArgs.CompanyData = companyData;
            // New tax params bound to this company.
            _taxParams = _dalFacade.Repositories.TaxparamsRepository
                .CreateNew()
                .ForCompany(_targetCompany)
                .Done();

            // The address from the incoming data, when present, overwrites the company's address
            // fields.
            if (compositCompanyAndModulArgs.CompanyData != null && compositCompanyAndModulArgs.CompanyData.Address != null)
            {
                FillAddressFromCRM(compositCompanyAndModulArgs.CompanyData.Address);
            }
        }

        /// <summary>
        /// Конфигурируем под режим просто редактирвоания, входим в систему
        /// </summary>
        /// <param name="compositCompanyAndModulArgs"></param>
        private void ConfigureForEdit(CompositCompanyAndModulEventArgs compositCompanyAndModulArgs)
        {
            // The company is reloaded from the repository together with its bank requisites and
            // certificate history, so the editor works on a full entity.
            Mode = WorkMode.Edit;
            _targetCompany = compositCompanyAndModulArgs.Company;
            using (var readScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Changes))
            {
                _targetCompany = _dalFacade.Repositories.CompaniesRepository.Reload(_targetCompany,_dalFacade.Includes.CompanyIncludesSet.LoadBankRequisites.With(_dalFacade.Includes.CompanyIncludesSet.LoadCertificatesHistory));
                var taxParamQuery = new TaxParamsQuery {CompanyIdentifier = _targetCompany.Identifier};
                // Uses the stored tax params when they exist; otherwise new ones are created and
                // filled with empty values.
                _taxParams =
                    _dalFacade.Repositories.TaxparamsRepository.Query(taxParamQuery).FirstOrDefault();
                if (_taxParams == null)
                {
                    _taxParams = _dalFacade.Repositories.TaxparamsRepository
                            .CreateNew()
                            .ForCompany(_targetCompany)
                            .Done();
                    _taxParams.CreateEmptyTaxParams();
                                                                            
                }

                // Groups are loaded before SelectedGroup is set, because the setter looks the
                // group up in this list.
                Groups = _dalFacade.Repositories.CompanyGroupsRepository.GetAll();
                SelectedGroup = _targetCompany.CompanyGroup;
                var showTaxParamsEvent = new ShowTaxParamsEvent {TaxParams = _taxParams, Company = _targetCompany, ChangeObserver = _changeObserver};
                // The tax params view receives the params together with the change observer
                // created in OnNavigatedTo, so its edits count as unsaved changes.
                _eventAggregator.GetEvent<ShowTaxParamsEvent>().Publish(showTaxParamsEvent);
            }
        }

        /// <summary>
        /// Конфигурируем под режим импорта
        /// </summary>
        /// <param name="compositCompanyAndModulArgs"></param>
        private void ConfigureForImportCompany(CompositCompanyAndModulEventArgs compositCompanyAndModulArgs)
        {
            // An import creates a new company, takes its representative mode from the event, and
            // marks the page as importing.
            Mode = WorkMode.Create;
            IsImportMode = true;
            _targetCompany = compositCompanyAndModulArgs.Company;
            // The mode on the event overrides whatever the incoming company holds.
            _targetCompany.RepresentativeMode = compositCompanyAndModulArgs.RepresentativeMode;
            _taxParams = _dalFacade.Repositories.TaxparamsRepository
                .CreateNew()
                .ForCompany(_targetCompany)
                .Done();

            if (compositCompanyAndModulArgs.CompanyData != null && compositCompanyAndModulArgs.CompanyData.Address != null)
            {
                FillAddressFromCRM(compositCompanyAndModulArgs.CompanyData.Address);
            }
        }

        /// <summary>
        /// Конфигурируем под режим синхронизации
        /// </summary>
        /// <param name="compositCompanyAndModulArgs"></param>
        private void ConfigureForSyncCompany(CompositCompanyAndModulEventArgs compositCompanyAndModulArgs)
        {
            // A company arriving from synchronization is created like an import, but without
            // import mode and without copying an address.
            Mode = WorkMode.Create;
            _targetCompany = compositCompanyAndModulArgs.Company;
            _targetCompany.RepresentativeMode = compositCompanyAndModulArgs.RepresentativeMode;
            _taxParams = _dalFacade.Repositories.TaxparamsRepository
                .CreateNew()
                .ForCompany(_targetCompany)
                .Done();
        }

        private void FillRepresentativeCounters()
        {
            // Package counters are requested through the event payload, and the subscriber fills
            // them in during Publish.
            var arg = new RequestRepresentativePackagesInfoArg
                      {
                          RepresentativeCompany = _targetCompany
                      };
            _eventAggregator.GetEvent<RequestRepresentativePackagesInfoEvent>().Publish(arg);
            // On error the previous counter values remain and a dialog shows the message.
            if (arg.IsError == false)
            {
                CountPaidPackages = arg.CountPaidPackages;
                CountRemainingPackages = arg.CountRemainingPackages;
            }
            else
            {
                _runInUIAction(() => ErrorDialog.Raise($"Ошибка получения пакетов УП: {arg.ErrorMessage}"));
            }
        }

        private void SetRepresentatives()
        {
            // Only non-archived companies in representative mode can be chosen.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                Representatives = _dalFacade.Repositories.CompaniesRepository.GetCompaniesAvailableForCurrentUser()
                    .Where(e => e.IsArchive == false && e.RepresentativeMode == RepresentativeModeEnum.Representative);
            }
        }

        /// <summary>
        /// Настройка регистрации свойств на изменение
        /// </summary>
        private void SetupObserver()
        {
            // Only these properties, together with the certificate thumbprint from
            // SetupCertificateBox and whatever modules register, count as changes for this page.
            _changeObserver.Create(() => CompanyFullName);
            _changeObserver.Create(() => CompanyShortName);
            _changeObserver.Create(() => InnString);
            _changeObserver.Create(() => OgrnString);
            _changeObserver.Create(() => FirstName);
            _changeObserver.Create(() => MiddleName);
            _changeObserver.Create(() => LastName);
            _changeObserver.Create(() => Comment);
            _changeObserver.Create(() => CeoPosition);
            _changeObserver.Create(() => CeoName);
            _changeObserver.Create(() => HeadAccountantName);
            _changeObserver.Create(() => PhoneNumber);

            _changeObserver.Create(() => OKOPF5);
            _changeObserver.Create(() => OKFS);
            _changeObserver.Create(() => OKOGU);
            _changeObserver.Create(() => OKDP);
            _changeObserver.Create(() => SubordinationCode);
            _changeObserver.Create(() => HeadOrgRegNumber);
            _changeObserver.Create(() => MainKpp);
            _changeObserver.Create(() => Email);
            _changeObserver.Create(() => PribevioRegionName);
        }

        /// <summary>
        /// Настройка контроллов для ввода адреса
        /// </summary>
        private void SetAddressBox()
        {
            // The old boxes are cleared before being replaced. Both new boxes use this instance as
            // the weak event listener for ReceiveWeakEvent.
            JuridicalAddress?.ClearAddresseBox();
            RealAddress?.ClearAddresseBox();
            JuridicalAddress =_addressBoxFactory.CreateAddressBox(643, this);
            RealAddress = _addressBoxFactory.CreateAddressBox(643, this);
            RaisePropertyChanged(() => JuridicalAddress);
            RaisePropertyChanged(() => RealAddress);
        }

        /// <summary>
        /// Заполняет адресное поле
        /// </summary>
        /// <param name="address">адрес из модели</param>
        /// <returns></returns>
        private IAddressData FillAddressControl(IAddress address)
        {
            // Returns null when all eight checked fields are null, which leaves the address box
            // empty.
            if (address.Postcode == null && address.RegionCode == null && address.Region == null && address.City == null && address.Locality == null && address.House == null && address.Housing == null && address.Office == null)
            {
                return null;
            }

            var addressVM = new AddressData();
            uint postIndex;
            // Non-numeric postcodes or region codes leave the fields unset rather than failing.
            if (uint.TryParse(address.Postcode, out postIndex))
            {
                addressVM.PostIndex = postIndex;
            }
            uint regionCode;
            if (uint.TryParse(address.RegionCode, out regionCode))
            {
                addressVM.RegionCode = regionCode;
                // The region name is looked up by the two-digit code; for example RegionCode "7"
                // parses to 7 and is looked up as "07".
                addressVM.Region = _countryRegionsRepository.GetRegionName(regionCode.ToString("00"));
            }
            addressVM.District = address.Region;

            addressVM.City = address.City;
            addressVM.Locality = address.Locality;
            addressVM.Street = address.Street;
            addressVM.House = address.House;
            addressVM.Housing = address.Housing;
            addressVM.Flat = address.Office;
            return addressVM;
        }

        /// <summary>
        /// Заполняет адрес, полученный из CRM
        /// </summary>
        /// <param name="sourceAddress"></param>
        private void FillAddressFromCRM(AddressInfo sourceAddress)
        {
            // Creates an address when none exists, then overwrites all nine fields, including with
            // nulls from the source.
            if (_targetCompany.Address == null)
            {
                _targetCompany.Address = new Address();
            }

            _targetCompany.Address.City = sourceAddress.City;
            _targetCompany.Address.House = sourceAddress.House;
            _targetCompany.Address.Housing = sourceAddress.Housing;
            _targetCompany.Address.Locality = sourceAddress.Locality;
            _targetCompany.Address.Office = sourceAddress.Office;
            _targetCompany.Address.Postcode = sourceAddress.Postcode;
            // The source's District maps onto the entity's Region field, the reverse of
            // FillAddressControl.
            _targetCompany.Address.Region = sourceAddress.District;
            _targetCompany.Address.RegionCode = sourceAddress.RegionCode;
            _targetCompany.Address.Street = sourceAddress.Street;
        }

        private bool GetAddressFromCRM()
        {
            // The address can be fetched only when the company holds a CEO certificate.
            if (_targetCompany?.CeoCertificate != null)
            {
                var getCompanyParametersActivity = _activitiesSet.GetCompanyParametersActivity(_targetCompany.CeoCertificate);
                // The activity runs synchronously on the calling save thread and reports to a
                // background progress sink.
                getCompanyParametersActivity.Run(new ProgressReportBackground());

                if (getCompanyParametersActivity?.Company?.Address != null)
                {
                    _targetCompany.Address = getCompanyParametersActivity.Company.Address;
                    FillAddressControl(_targetCompany.Address);
                    RaisePropertyChanged(()=>JuridicalAddress);
                    return true;
                }
                return false;
            }

            return false;
        }

        /// <summary>
        /// Обработчик события выбора адреса по элементу управления
        /// </summary>
        /// <param name="addressData">Данные выбранного адреса</param>
        private void OnJuridicalAddressSelected(IAddressData addressData)
        {
            // Selections are ignored while no company is loaded.
            if (_targetCompany == null)
                return;

            // Выбран "пустой" адрес
            if (addressData == null)
            {
                // Clearing the juridical address keeps an empty Address object, while clearing the
                // real address below sets it to null.
                _targetCompany.Address = new Address();
                return;
            }

            if (_targetCompany.Address == null && addressData != null)
                _targetCompany.Address = new Address();

            // Numbers are zero-padded when stored: post index 1234 becomes "001234", and region
            // code 5 becomes "05".
            _targetCompany.Address.Postcode = addressData.PostIndex?.ToString("D6");
            _targetCompany.Address.RegionCode = addressData.RegionCode?.ToString("D2");
            _targetCompany.Address.Region = addressData.District;
            _targetCompany.Address.City = addressData.City;
            _targetCompany.Address.Locality = addressData.Locality;
            _targetCompany.Address.Street = addressData.Street;
            _targetCompany.Address.House = addressData.House;
            _targetCompany.Address.Housing = addressData.Housing;
            _targetCompany.Address.Office = addressData.Flat;
        }

        private void OnRealAddressSelected(IAddressData addressData)
        {
            if (_targetCompany == null)
                return;

            // Выбран "пустой" адрес
            if (addressData == null)
            {
                // A cleared real address is removed from the company.
                _targetCompany.RealAddress = null;
                return;
            }

            if (_targetCompany.RealAddress == null && addressData != null)
                _targetCompany.RealAddress = new Address();

            _targetCompany.RealAddress.Postcode = addressData.PostIndex?.ToString("D6");
            _targetCompany.RealAddress.RegionCode = addressData.RegionCode?.ToString("D2");
            _targetCompany.RealAddress.Region = addressData.District;
            _targetCompany.RealAddress.City = addressData.City;
            _targetCompany.RealAddress.Locality = addressData.Locality;
            _targetCompany.RealAddress.Street = addressData.Street;
            _targetCompany.RealAddress.House = addressData.House;
            _targetCompany.RealAddress.Housing = addressData.Housing;
            _targetCompany.RealAddress.Office = addressData.Flat;
        }

        private void SetupCertificateBox()
        {
            // A full certificate is preferred; otherwise only the stored thumbprint is given to
            // the box.
            if (_targetCompany.CeoCertificate.IsNotNull())
                CeoCertificateBox.Certificate = _targetCompany.CeoCertificate;
            else
                CeoCertificateBox.CertificateThumbprint = _targetCompany.CeoCertificateThumbprint;

            // The observer records the thumbprint as loaded, so choosing another certificate
            // counts as a change.
            oldCertThumbprint = _targetCompany.CeoCertificateThumbprint;
            _changeObserver.Create(() => CeoCertificateBox.CertificateThumbprint);
        }

        private void CeoCertificateBox_OnCertificateChanged(object sender, EventArgs e)
        {
            // The comparison is against the thumbprint stored on the entity, which is updated only
            // at save, so switching back to the original certificate before saving leaves the flag
            // set.
            if (_targetCompany.CeoCertificateThumbprint != CeoCertificateBox.CertificateThumbprint)
            {
                _isCertChanged = true;
            }

            // Registration rights are recomputed only for a valid certificate outside CE-rep mode
            // and import mode. A representative may always register; others must be allowed by the
            // server.
            if (CeoCertificateBox.Validate() 
                && IsCERepMode == false 
                && _isImportMode == false)
            {
                CanUserRegistrateConnections = CanUserRegistrateOnServer(CeoCertificateBox.Certificate) || IsRepresentative;
                _eventAggregator.GetEvent<CanRegisterConnectionsChangedEvent>().Publish(CanUserRegistrateConnections);
            }

            _errorsInfo[() => CeoCertificateBox] = null; //Особенность, всегда присылается событие изменения, даже если невалидный сертификат 
            _runInUIAction(() => RaisePropertyChanged(() => CeoCertificateBox));

            // Every module that registered a certificate handler receives the new certificate,
            // which may be null.
            foreach (var changeCert in _companyParts.OfType<ModuleCompanyPart>().Where(p=>p.ChangeCertificateAction != null).Select(p=>p.ChangeCertificateAction).ToArray())
            {
                changeCert(CeoCertificateBox.Certificate);
            }
        }

        private void CeoCertificateBox_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ClearErrorFor(() => CeoCertificateBox);
            RaisePropertyChanged(() => CeoCertificateBox);
        }

        /// <summary>
        /// Removes the stored message for one property and raises it so the view drops the error.
        /// </summary>
        private void ClearErrorFor(Expression<Func<object>> expression)
        {
            _errorsInfo.ClearDataFor(expression);
            RaisePropertyChanged(expression);
        }


        private void ErrorsClear(Object target)
        {
            // The names raised are those of the target's runtime type, which is the company entity
            // when CommonCompanyValidate calls this. Page properties with the same names refresh.
            _errorsInfo.Clear();
            Type type = target.GetType();
            PropertyInfo[] properties = type.GetProperties();
            foreach (PropertyInfo propertyInfo in properties)
            {
                RaisePropertyChanged(propertyInfo.Name);
            }
        }
        /// <summary>
        /// Смена типа на юреческого лица 
        /// </summary>
        private void RaiseCompanyType()
        {
            // INN, OGRN and the group are saved before the fields are blanked, then restored.
            var innString = _targetCompany.InnString;
            var ogrnString = _targetCompany.OgrnString;
            var oldSelectedGroup = _targetCompany.CompanyGroup;

            // Blanking and restoring INN and OGRN around the IsJuridical notification makes the
            // masked inputs rebuild for the new company type. The setters write through, so the
            // entity briefly holds empty strings.
            _runInUIAction(() =>
            {
                InnString = string.Empty;
                OgrnString = string.Empty;
                RaisePropertyChanged(() => IsJuridical);
            });

            InnString = innString;
            OgrnString = ogrnString;

            // The groups are reloaded and the previous group is selected again from the new list
            // by identifier.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Changes))
            {
                Groups = _dalFacade.Repositories.CompanyGroupsRepository.GetAll();
            }
            SelectedGroup = oldSelectedGroup;
        }

        private void RaiseCommonProperties()
        {
            RaisePropertyChanged(() => CompanyFullName);
            RaisePropertyChanged(() => Caption);
            RaisePropertyChanged(() => FirstName);
            RaisePropertyChanged(() => MiddleName);
            RaisePropertyChanged(() => LastName);
            RaisePropertyChanged(() => CompanyShortName);
            RaisePropertyChanged(() => InnString);
            RaisePropertyChanged(() => OgrnString);
            RaisePropertyChanged(() => CanEditInn);
            RaisePropertyChanged(() => SelectedGroup);
            RaisePropertyChanged(() => Comment);
            RaisePropertyChanged(() => PhoneNumber);
            RaisePropertyChanged(() => CeoCertificateBox);
            RaisePropertyChanged(() => Email);
            RaisePropertyChanged(() => PribevioRegionName); 
            RaisePropertyChanged(() => CeoName);
            RaisePropertyChanged(() => HeadAccountantName);
            RaisePropertyChanged(() => CeoPosition);
            RaisePropertyChanged(() => CheckHasEmployeesEnabled);
            RaisePropertyChanged(() => IsCKPEPVisibility);
            RaisePropertyChanged(() => TypeHasEmployees);
            RaisePropertyChanged(() => CeoCertificateVisibility);
            RaisePropertyChanged(() => CanAutoExchangeMail);
            RaisePropertyChanged(() => SyncState);
            RaisePropertyChanged(() => LastDateSync);
            RaisePropertyChanged(() => SyncIdentifier);
            RaisePropertyChanged(() => IsAllowSync);
            RaisePropertyChanged(() => Representatives);
            RaisePropertyChanged(() => RepresentedBy);
            RaisePropertyChanged(() => IsRepresented);
            RaisePropertyChanged(() => IsRepresentative);
            RaisePropertyChanged(() => CountPaidPackages);
            RaisePropertyChanged(() => CountRemainingPackages);
            RaisePropertyChanged(() => CertificatesHistory);
            RaisePropertyChanged(() => CanFillRepresentativeCounters);
            RaisePropertyChanged(() => UseCertForEgrul);
            RaisePropertyChanged(() => IsReadOnly);
            RaisePropertyChanged(() => Snils);
            RaisePropertyChanged(() => PfrRegNumber);
            RaisePropertyChanged(() => MainKpp);

            // Part visibility depends on the company type and representation, so it is refreshed
            // together with the properties.
            _companyParts.Foreach(p => p.RaiseVisible());
        }

        private void RaiseAdditionalDetails()
        {
            RaisePropertyChanged(() => OKOPF5);
            RaisePropertyChanged(() => OKFS);
            RaisePropertyChanged(() => OKOGU);
            RaisePropertyChanged(() => OKDP);
            RaisePropertyChanged(() => SubordinationCode);
            RaisePropertyChanged(() => HeadOrgRegNumber);
        }

        private bool CanUserRegistrateOnServer(X509Certificate2 certificate)
        {
            // Represented companies are never registered on the server themselves.
            if(_targetCompany.RepresentativeMode == RepresentativeModeEnum.Represented)
                return false;

            bool canRegister = false;
            var host = _settings.GetSetting<string>("inf:SosServerHost");
            var port = _settings.GetSetting<int>("inf:SosServerPort");
            var alternateHost = _settings.GetSetting<string>("inf:SosServerAlternativeHost");
            var alternatePort = _settings.GetSetting<int>("inf:SosServerAlternativePort");
            // The proxy is built from the main and alternative host and port settings.
            using (var helper = _wcfFactory.CreateInfoServiceProxy(host, port, alternateHost, alternatePort))
            {
                try
                {
                    helper.Proxy.Open();
                    // The server is asked by the certificate's thumbprint whether free
                    // registration is allowed.
                    canRegister = helper.Proxy.IsFreeAbonentRegistration(certificate.Thumbprint);
                }
                catch (Exception e)
                {
                    // Any communication failure counts as not allowed.
                    _logger.Log(e.FullMessage(), Category.Exception, Priority.Medium);
                    canRegister = false;
                }
            }
            _logger.Log($"Разрешено регистрировать компанию: {canRegister}", Category.Info, Priority.Medium);

            return canRegister;
        }

        private CompanyData MergeCompanyData(CompanyData fromImportData, CompanyData fromEgrul)
        {
            // The EGRUL record is the base and is changed in place; the import data only fills its
            // gaps. For example, EGRUL with an empty first name and import with "Ivan" gives
            // "Ivan"; both filled keeps the EGRUL value.
            var merge = fromEgrul;

            if (merge.FirstName.IsNullEmpty() && !fromImportData.FirstName.IsNullEmpty())
            {
                merge.FirstName = fromImportData.FirstName;
            }

            if (merge.MiddleName.IsNullEmpty() && !fromImportData.MiddleName.IsNullEmpty())
            {
                merge.MiddleName = fromImportData.MiddleName;
            }

            if (merge.LastName.IsNullEmpty() && !fromImportData.LastName.IsNullEmpty())
            {
                merge.LastName = fromImportData.LastName;
            }

            if (merge.OrgFullName.IsNullEmpty() && !fromImportData.OrgFullName.IsNullEmpty())
            {
                merge.OrgFullName = fromImportData.OrgFullName;
            }

            if (merge.OrgShortName.IsNullEmpty() && !fromImportData.OrgShortName.IsNullEmpty())
            {
                merge.OrgShortName = fromImportData.OrgShortName;
            }

            if (merge.Ogrn.IsNullEmpty() && !fromImportData.Ogrn.IsNullEmpty())
            {
                merge.Ogrn = fromImportData.Ogrn;
            }

            // Fund registration numbers are copied from the import only when EGRUL has none.
            if (merge.PfrRegNumbers.Count == 0 && fromImportData.PfrRegNumbers.Count != 0)
            {
                foreach (var number in fromImportData.PfrRegNumbers)
                {
                    merge.PfrRegNumbers.Add(number);
                }
            }

            if ((merge.PribevioRegNumbers.Count == 0) && (fromImportData.PribevioRegNumbers.Count != 0))
            {
                foreach (var number in fromImportData.PribevioRegNumbers)
                {
                    merge.PribevioRegNumbers.Add(number);
                }
            }

            // OKPO codes from the import are always appended, even when EGRUL already has some.
            if (fromImportData.OKPOs.Count != 0)
            {
                foreach (var strNode in fromImportData.OKPOs)
                {
                    merge.OKPOs.Add(strNode);
                }
            }

            // A non-null import address replaces the EGRUL one. Tax identifier and taxpayer type
            // always come from the import.
            if (fromImportData.Address != null)
            {
                merge.Address = fromImportData.Address;
            }

            merge.TaxIdentifier = fromImportData.TaxIdentifier;
            merge.TaxpayerType = fromImportData.TaxpayerType;

            return merge;
        }

        protected void SetBankRequisites()
        {
            // Without entity requisites the list starts empty, so the Add command can still start
            // the first row.
            if (_targetCompany.BankRequisites.IsNull())
            {
                BankRequisites = new ObservableCollection<IBankRequisitesAdapter>();
            }
            else
            {
                BankRequisites = _targetCompany.BankRequisites.Select(r => new BankRequisitesAdapter(r, _errorsInfo)).Cast<IBankRequisitesAdapter>().ToObservableCollection();
            }
            // Unsubscribing first prevents a duplicate handler when the same collection gets the
            // handler again.
            BankRequisites.CollectionChanged -= _bankRequisites_CollectionChanged;
            BankRequisites.CollectionChanged += _bankRequisites_CollectionChanged;
        }

        private void _bankRequisites_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ClearErrorFor(()=>BankRequisites);
            RaisePropertyChanged(()=>BankRequisites);
        }

        private void ClearEmptyBankRequisites()
        {
            // Only a list with exactly one row is checked; that row is removed when all four
            // fields are blank. With two or more rows nothing is removed.
            if (BankRequisites.Count() == 1)
            {
                IBankRequisitesAdapter BREmpty =
                    BankRequisites.Where(
                        r => r.KorrAccount.IsNullEmpty() && r.Account.IsNullEmpty() && r.BankName.IsNullEmpty() && r.BIK.IsNullEmpty())
                        .FirstOrDefault();
                // The removal goes through the UI dispatcher because validation runs on the save
                // thread. When the single row is not blank, Remove receives null and removes
                // nothing.
                _runInUIAction(() => BankRequisites.Remove(BREmpty));
                RaisePropertyChanged(() => BankRequisites);
            }

        }

        /// <summary>
        /// Метод создает копанию, если она была выбрана из списка, либо беерем исходную
        /// </summary>
        /// <param name="inn">ИНН компании</param>
        /// <param name="ogrn">Номер ОГРН</param>
        /// <param name="fullName">Полное наименование</param>
        /// <param name="taxpayerType">Тип плательщика налогов</param>
        /// <param name="taxParams">Созданные настройки расчёта налогов</param>
        /// <returns>Вновь созданная компания</returns>
        private ICompany CreateNewCompanyAndTaxParams(string inn, string ogrn, string fullName,
                                                      TaxpayerTypeEnum taxpayerType,
                                                      RepresentativeModeEnum representativeMode,
                                                      out ITaxParams taxParams)
        {

            // Setting Mode through the property also refreshes the caption and the save button
            // text.
            this.Mode = WorkMode.Create;

            // The company is created with the given INN, OGRN and full name; the handler passes
            // empty strings, and the user fills them in later.
            var targetCompany = _dalFacade.Repositories.CompaniesRepository.CreateNew()
                .SetRequiredParams(inn, ogrn)
                .SetFullName(fullName)
                .Done();
            targetCompany.TaxpayerType = taxpayerType;
            targetCompany.RepresentativeMode = representativeMode;

            taxParams = _dalFacade.Repositories.TaxparamsRepository
                .CreateNew()
                .ForCompany(targetCompany)
                .Done();

            return targetCompany;
        }

        /// <summary>
        /// Корректирует сведения о компании перед сохраннением.
        /// Посылает оповещение для изменения свойств компании перед сохранением
        /// </summary>
        /// <returns>Возвращает признак: компания скорректирована</returns>
        private bool CorrectCompany()
        {
            // The save is halted when any subscriber sets IsHalt during Publish.
            bool result = true;

            var args = new CorrectCompanyBeforeSaveInfoEventArg { Company = _targetCompany };
            _eventAggregator.GetEvent<CorrectCompanyBeforeSaveInfoEvent>().Publish(args);

            if (args.IsHalt)
                result = false;

            return result;
        }

        /// <summary>
        /// Получить признак: редактировали ли данные
        /// </summary>
        /// <returns>Признак: не редактировали ли данные</returns>
        private bool HasBeenChenged()
        {
            // Reflects only what has been registered with the current observer since its last
            // reset.
            return _changeObserver.HasChanges;
        }

        private void DoCreateSyncAcc()
        {
            RunBusy(() =>
            {
                // RunBusy runs the account creation. The service may ask to overwrite data through
                // a dialog on the UI thread, and success notifies listeners and refreshes the
                // identifier.
                if (_syncService.CreateSyncAccount(_targetCompany, (text, actionOk, actionCancel) =>
                {
                    _runInUIAction(()=>  ConfirmSyncOverrideDialog.Raise(text,
                    CommandInfo.GetInfo("utility:OKCommand", actionOk),
                    CommandInfo.GetInfo("utility:CancelCommand", actionCancel)));
                }))
                {
                    _eventAggregator.GetEvent<SyncCompletedEvent>().Publish(_targetCompany);
                    RaisePropertyChanged(() => SyncIdentifier);
                    _runInUIAction(() => InfoDialog.Raise("Аккаунт создан"));
                }
                else
                {
                    _runInUIAction(() => ErrorDialog.Raise("Не удалось создать аккаунт"));
                }
            });
        }

        private void NavigateGoBack()
        {
            // CompanyClosedEvent is published before any navigation, including when a close
            // callback is used.
            _eventAggregator.GetEvent<LANBEREL.Infrastructure.Interface.Events.CompanyClosedEvent>().Publish(_targetCompany);
            // A close callback replaces journal navigation entirely.
            if (_closeCallback != null)
            {
                _closeCallback();
                return;
            }

            // Without a journal entry to return to, the page stays where it is. Otherwise the
            // company desktop region shows the company list and the journal steps back.
            if ((_navigationService?.Journal).IsNotNull() && _navigationService.Journal.CanGoBack)
            {
                _regionManager.RequestNavigate("inf:CompanyDesktopRegion", ViewNames.CompaniesListView);
                _navigationService.Journal.GoBack();
            }
        }

        /// <summary>
        /// Обработчик исключения
        /// </summary>
        /// <param name="ex">Исключение для обработки</param>
        private void ShowError(Exception ex)
        {
            // The full message is logged and only the top-level message is shown, on the UI
            // thread.
            _logger.Log(ex.FullMessage(), Category.Exception, Priority.Medium);
            _runInUIAction(()=> ErrorDialog.Raise(ex.Message));
        }

        private void ExecuteActionsInTasks(IEnumerable<Action> actions)
        {
            // Each action runs as its own task and all are awaited. An empty list returns at once.
            var tasks = actions.Select(a => Task.Factory.StartNew(a)).ToArray();
            try
            {              
                Task.WaitAll(tasks);
            }
            catch (AggregateException ex)
            {
                // The first inner exception is rethrown so callers' catch blocks and error dialogs
                // see the module's own exception rather than the AggregateException wrapper.
                throw ex.InnerException;
            }
        }

        private void ExecuteActionsInTasks<T>(IEnumerable<Func<T>> actions)
        {
            // Same as above for functions; their results are discarded.
            var tasks = actions.Select(a => Task.Factory.StartNew(a)).ToArray();
            try
            {
                Task.WaitAll(tasks);
            }
            catch (AggregateException ex)
            {
                throw ex.InnerException;
            }
        }
        #endregion
    }
}
