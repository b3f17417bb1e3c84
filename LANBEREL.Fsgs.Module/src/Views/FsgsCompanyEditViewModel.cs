/*
 * Edits the FSGS routes (connections) of one company inside the company card. Setup either builds
 * the routes from error-free import parameters or queries them from the repository, wraps each one
 * in a ConnectionAdapter on the UI thread, and then publishes the save action and the validation
 * to the card. The card later calls Validate and RunConnectionSave. RunConnectionSave deletes the
 * routes queued by RemoveConnection and saves the remaining adapters in one unit of work.
 * Subclasses that register on the server reuse PostValidation and the registration status
 * properties.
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
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.Synchronization;
using LANBEREL.Fsgs.Repository.CommonTypes;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Validation;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.UnitOfWork;
using SresService = LANBEREL.Resources.Common.Text;
using ICompany = LANBEREL.Infrastructure.DAL.Entities.ICompany;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Редактируемая модель "Информация об организации в ФСГС": маршруты (подключения) компании,
    /// их проверка и сохранение вместе с компанией.
    /// </summary>
    public class FsgsCompanyEditViewModel : WithCommandsViewModel, IFsgsCompanyEditViewModel
    {
        #region Поля

        protected readonly IEventAggregator _eventAggregator;
        protected readonly IApplicationState _appState;
        protected readonly IViewModelErrorsInfo _errorsInfo;
        protected readonly IFsgsOkpoFactory _fsgsOkpoFactory;
        protected readonly IFsgsTogsFactory _fsgsTogsFactory;
        protected readonly IHostContentFactory _hostFactory;
        protected readonly ICertStoreDialogFactory _certDlgFactory;
        protected readonly IRegionManager _regionManager;
        protected readonly IFsgsSettingsService _settingsService;
        protected readonly ICertificateBoxFactory _certBoxFactory;
        protected readonly IFsgsUoWService _uowService;
        protected readonly IFsgsDalFacade _dalFacade;
        protected readonly IFsgsConnectionImporter _connectionImporter;
        protected readonly IFsgsActivitiesSet _activitiesSet;
        protected readonly IVariableResources _variableResources;
        protected readonly IFsgsSyncService _fsgsSyncService;
        protected readonly IWcfFactory _wcfFactory;
        protected readonly ILoggerFacade _logger;
        protected readonly IFsgsDepartmentDialogFactory _departmentDialogFactory;
        protected readonly IApplicationSettingsService _appSettings;
        protected readonly IDispatcherService _dispatcherService;

        /// <summary>
        /// The company given to Setup; every new, imported or saved route is attached to it.
        /// </summary>
        protected ICompany _editableCompany;
        protected DelegateCommand<IConnectionAdapter> _removeConnection;
        /// <summary>
        /// Routes that came from the database and were removed in the editor. They are deleted on
        /// the next save and cleared both after that save and in Setup. Routes that were never
        /// saved are never queued.
        /// </summary>
        private readonly List<IConnection> _removedConnections = new List<IConnection>();
        private bool _connectionIsNeeded;
        private bool _isCreateMode;
        private bool _isBusy;
        private bool _isSuccessRegistration;
        /// <summary>
        /// Starts empty rather than null, so a binding to StatusErrorText always gets a sequence
        /// until a save fills it.
        /// </summary>
        private IEnumerable<ConnectionStatusAdapter> _statusErrorText = Enumerable.Empty<ConnectionStatusAdapter>();

        #endregion

        public FsgsCompanyEditViewModel(IEventAggregator eventAggregator, IApplicationState appState,
            IViewModelErrorsInfo errorsInfo, IFsgsOkpoFactory fsgsOkpoFactory, IFsgsTogsFactory fsgsTogsFactory,
            IHostContentFactory hostFactory, ICertStoreDialogFactory certDlgFactory, IRegionManager regionManager,
            IFsgsSettingsService settingsService, ICertificateBoxFactory certBoxFactory, IFsgsUoWService uowService,
            IFsgsDalFacade dalFacade, IFsgsConnectionImporter connectionImporter, IFsgsActivitiesSet activitiesSet,
            IVariableResources variableResources, IFsgsSyncService fsgsSyncService, IWcfFactory wcfFactory,
            ILoggerFacade logger, IFsgsDepartmentDialogFactory departmentDialogFactory,
            IApplicationSettingsService appSettings, IDispatcherService dispatcherService)
        {
            _eventAggregator = eventAggregator;
            _appState = appState;
            _errorsInfo = errorsInfo;
            _fsgsOkpoFactory = fsgsOkpoFactory;
            _fsgsTogsFactory = fsgsTogsFactory;
            _hostFactory = hostFactory;
            _certDlgFactory = certDlgFactory;
            _regionManager = regionManager;
            _settingsService = settingsService;
            _certBoxFactory = certBoxFactory;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _connectionImporter = connectionImporter;
            _activitiesSet = activitiesSet;
            _variableResources = variableResources;
            _fsgsSyncService = fsgsSyncService;
            _wcfFactory = wcfFactory;
            _logger = logger;
            _departmentDialogFactory = departmentDialogFactory;
            _appSettings = appSettings;
            _dispatcherService = dispatcherService;

            // These are created once here and never replaced, because their setters are private,
            // so bindings can keep their references.
            ConnectionAdapters = new ObservableCollection<IConnectionAdapter>();
            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();

            // ConfigureCommands is virtual and is called from this constructor, so a subclass
            // override runs before the subclass constructor body has run.
            ConfigureCommands();
        }

        #region Свойства

        /// <summary>
        /// Prism region lifetime: false lets the region drop this view when it is deactivated, so
        /// every edit starts a fresh instance.
        /// </summary>
        public bool KeepAlive { get { return false; } }

        public ObservableCollection<IConnectionAdapter> ConnectionAdapters { get; private set; }

        public bool ConnectionIsNeeded
        {
            get { return _connectionIsNeeded; }
            set { _connectionIsNeeded = value; RaisePropertyChanged(() => ConnectionIsNeeded); }
        }

        public bool IsCreateMode
        {
            get { return _isCreateMode; }
            set { _isCreateMode = value; RaisePropertyChanged(() => IsCreateMode); }
        }

        /// <summary>
        /// Like IsReadOnly, this is set only in Setup and raises no notification itself; Setup
        /// raises PropertyChanged for both on the UI thread.
        /// </summary>
        public bool IsAllowEditGeneratedData { get; private set; }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            protected set { _isBusy = value; RaisePropertyChanged(() => IsBusy); }
        }

        public bool IsReadOnly { get; private set; }

        /// <summary>
        /// Регистрация маршрутов на сервере доступна только представляемой организации.
        /// </summary>
        public virtual bool CanRegistrateOnServer
        {
            // The self-registration subclass overrides this to true. Here false keeps CanRegister
            // false and skips the registration status in RunConnectionSave.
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

        public bool CanRegister
        {
            // Computed rather than stored, so code that changes ConnectionAdapters must raise
            // PropertyChanged for it by hand, as Setup, AddConnection and RemoveConnection do.
            // Example: in this base class, any card with two routes gives false.
            get { return CanRegistrateOnServer && !IsReadOnly && ConnectionAdapters.Any(); }
        }

        #endregion

        #region Настройка

        public void Setup(CompanyForEditLoadedEvent parameters)
        {
            _editableCompany = parameters.Company;
            IsReadOnly = parameters.IsReadOnly;
            IsAllowEditGeneratedData = parameters.IsAllowEditGeneratedData;
            IsCreateMode = parameters.WorkMode == WorkMode.Create;
            // Clears deletions queued for a previously loaded company, so the next save cannot
            // delete that company's routes.
            _removedConnections.Clear();

            List<IConnection> connections;
            // The import path is taken only when the parameters request it and the importer's
            // activity is an FSGS import; otherwise the stored routes are loaded.
            var importActivity = parameters.IsImport ? _connectionImporter.ImportActivity as IFsgsConnectionImportActivity : null;
            if (importActivity != null)
            {
                // Parameter sets flagged with errors are dropped. Each remaining set becomes a new
                // route of the edited company.
                connections = importActivity.FsgsParams.Where(p => !p.HasError).Select(CreateImportedConnection).ToList();
            }
            else
            {
                using (_uowService.GetScope())
                {
                    // ToList runs the query inside the scope, so the routes are read before the
                    // unit of work is disposed.
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(
                        new FsgsConnectionQueryParam { CompanyIdentifiers = new[] { _editableCompany.Identifier } }).ToList();
                }
            }

            // The adapter collection is bound to the UI, so it is rebuilt only through the
            // dispatcher.
            _dispatcherService.ExecuteInUIThread(() =>
            {
                ConnectionAdapters.Clear();
                foreach (IConnection connection in connections)
                {
                    // Imported routes are flagged IsEmptyCreated, like routes added by hand, so
                    // removing one queues no deletion.
                    ConnectionAdapters.Add(new ConnectionAdapter(connection, importActivity != null));
                }
                // Routes count as needed exactly when at least one is present; with none, Validate
                // returns null.
                ConnectionIsNeeded = ConnectionAdapters.Any();
                RaisePropertyChanged(() => IsReadOnly);
                RaisePropertyChanged(() => IsAllowEditGeneratedData);
                RaisePropertyChanged(() => CanRegister);
            });

            // Runs after the load, so the card receives save and validation actions that work on
            // the routes just loaded.
            PublishEvents();
        }

        /// <summary>
        /// Маршрут компании из параметров, полученных при импорте.
        /// </summary>
        private IConnection CreateImportedConnection(FsgsConnectionParams connectionParams)
        {
            // Creates a fresh connection entity through the repository and copies the imported
            // OKPO, department, division code and email onto it as given.
            IConnection connection = _dalFacade.Repositories.ConnectionRepository.CreateNew().Done();
            connection.Company = _editableCompany;
            connection.Okpo = connectionParams.OKPO;
            connection.Department = connectionParams.FSGSDepartment;
            connection.DepartmentDivisionCode = connectionParams.DepartmentDivisionCode;
            connection.Email = connectionParams.Email;
            return connection;
        }

        #endregion

        #region Команды

        protected virtual void ConfigureCommands()
        {
            _commands["DisplayFsgsDepartments"] = new DelegateCommand<IConnectionAdapter>(DisplayFsgsDepartments);
        }

        /// <summary>
        /// Открывает справочник территориальных органов и записывает выбранный в маршрут.
        /// </summary>
        protected void DisplayFsgsDepartments(IConnectionAdapter adapter)
        {
            // A null adapter opens nothing.
            if (adapter.IsNull())
            {
                return;
            }
            // The host dialog is raised first and the department picker is then added to its
            // region. The picker's callback writes the chosen department into this adapter's
            // route.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.AddToRegion(host.RegionName, _departmentDialogFactory.Create(department => adapter.FsgsDepartment = department));
        }

        protected void AddConnection()
        {
            // A new route starts empty and is attached to the edited company. Because it is
            // flagged IsEmptyCreated, removing it before a save queues no delete.
            IConnection connection = _dalFacade.Repositories.ConnectionRepository.CreateNew().Done();
            connection.Company = _editableCompany;
            ConnectionAdapters.Add(new ConnectionAdapter(connection, true));
            // Adding a route makes routes required, so Validate starts checking them.
            ConnectionIsNeeded = true;
            RaisePropertyChanged(() => CanRegister);
        }

        protected virtual bool CanAddConnection()
        {
            // Adding is allowed only when the card is not read-only.
            return !IsReadOnly;
        }

        protected void RemoveConnection(IConnectionAdapter adapter)
        {
            // Only routes that came from the database are queued for deletion; new or imported
            // ones just leave the collection. Example: removing one loaded route and one added
            // route queues a single delete.
            if (!adapter.IsEmptyCreated)
            {
                _removedConnections.Add(adapter.AdaptedItem);
            }
            ConnectionAdapters.Remove(adapter);
            // Removing the last route makes routes optional again, so Validate returns null.
            ConnectionIsNeeded = ConnectionAdapters.Any();
            RaisePropertyChanged(() => CanRegister);
        }

        protected bool CanRemoveConnection(IConnectionAdapter adapter)
        {
            return adapter.IsNotNull() && !IsReadOnly;
        }

        #endregion

        #region Методы

        /// <summary>
        /// Передаёт карточке компании действие сохранения и проверку маршрутов.
        /// </summary>
        protected virtual void PublishEvents()
        {
            // The card keeps these delegates and calls them later. Validation calls Validate with
            // its defaults, so the department is checked and the email is not.
            _eventAggregator.GetEvent<SetModuleEditingCompanyActionEvent>().Publish(new SetModuleEditingCompanyActionEvent
            {
                ModuleType = ModuleType.Fsgs,
                SaveAction = RunConnectionSave,
                Validation = () => Validate()
            });
        }

        /// <summary>
        /// Проверка маршрутов: ОКПО и территориальный орган; null, когда маршруты не нужны.
        /// </summary>
        protected virtual bool? Validate(bool isCheckEmail = false, bool isCheckDepartment = true)
        {
            // Null tells the card that this module has nothing to check. True or false is returned
            // only when at least one route is present.
            if (!ConnectionIsNeeded)
            {
                return null;
            }
            bool wrongDataFound = false;
            foreach (var adapter in ConnectionAdapters)
            {
                var connection = adapter.AdaptedItem;
                // Earlier messages are cleared first, so a route that is now valid shows no stale
                // error.
                adapter.Clear();
                // Enterprise Library runs the validators declared for the connection's type on
                // this instance.
                var validationResults = Validation.Validate(connection);
                if (!isCheckEmail)
                {
                    // Rules tagged Email or Department are dropped unless their flag asks for
                    // them.
                    validationResults = validationResults.FindAll(TagFilter.Ignore, "Email");
                }
                if (!isCheckDepartment)
                {
                    validationResults = validationResults.FindAll(TagFilter.Ignore, "Department");
                }
                if (!validationResults.IsValid)
                {
                    // Only OKPO and department failures mark a field on the adapter and make the
                    // result false. A failure on any other member marks nothing and leaves the
                    // result true.
                    if (validationResults.GetValidationResultsFor(() => connection.Okpo).Any())
                    {
                        adapter[() => adapter.ConectionOkpo] = SresService.InvalidOKPO;
                        wrongDataFound = true;
                    }
                    if (validationResults.GetValidationResultsFor(() => connection.Department).Any())
                    {
                        adapter[() => adapter.DepartmentCode] = SresService.DepartmentIsNull;
                        wrongDataFound = true;
                    }
                }
            }
            // Example: with three routes, one of which has a bad OKPO, that adapter shows
            // InvalidOKPO and the method returns false.
            return !wrongDataFound;
        }

        /// <summary>
        /// Сохраняет маршруты компании и удаляет убранные; сообщает о маршрутах, не прошедших регистрацию.
        /// </summary>
        protected virtual void RunConnectionSave()
        {
            // Deletions and saves share one scope and a single Commit, so they are stored
            // together.
            using (var scope = _uowService.GetScope())
            {
                foreach (IConnection removed in _removedConnections)
                {
                    _dalFacade.Repositories.ConnectionRepository.Delete(removed);
                }
                foreach (var adapter in ConnectionAdapters)
                {
                    // The company is set again before saving, so every route, whether loaded,
                    // imported or added, points at the edited company.
                    adapter.AdaptedItem.Company = _editableCompany;
                    _dalFacade.Repositories.ConnectionRepository.Save(adapter.AdaptedItem);
                }
                scope.Commit();
            }
            // The queue is cleared only after Commit returns. If saving throws, the queue stays
            // and the next save repeats the deletions.
            _removedConnections.Clear();

            // Registration status is reported only by classes that register on the server, and
            // only when routes exist.
            if (CanRegistrateOnServer && ConnectionIsNeeded)
            {
                // A route fails when it was modified but is not marked registered. Example: with
                // two modified routes, one of them registered, the result is one status row with
                // that route's OKPO and message, and IsSuccessRegistration is false.
                var failed = ConnectionAdapters.Where(a => a.IsModified && !a.ConnectionRegistered).ToList();
                StatusErrorText = failed.Select(a => new ConnectionStatusAdapter
                {
                    RegNumber = a.ConectionOkpo,
                    Description = a.AdditionalRegistrationMessage
                }).ToList();
                IsSuccessRegistration = !failed.Any();
            }
        }

        /// <summary>
        /// Проверка адреса, выданного сервером при регистрации: он не должен принадлежать другому маршруту.
        /// </summary>
        protected PostRegValidationResult PostValidation(string email, Guid connectionIdentifier)
        {
            // The result keeps its default values unless the address turns out to be taken.
            var result = new PostRegValidationResult();
            using (_uowService.GetScope())
            {
                // A clash is any other connection that has the same email. This route may already
                // hold the address itself, so it is excluded by its identifier.
                bool usedByOther = _dalFacade.Repositories.ConnectionRepository
                    .Query(new FsgsConnectionQueryParam { Email = email })
                    .Any(c => c.Identifier != connectionIdentifier);
                if (usedByOther)
                {
                    result.IsSuccess = false;
                    result.PostValidationMessage = string.Format("Адрес {0}, выданный при регистрации, уже указан у другого подключения", email);
                }
            }
            return result;
        }

        #endregion
    }
}
