/*
 * Holds the choices made before a new FSRAR report is created and turns them into a
 * document-creation request. On navigation it registers the global confirm command and reloads
 * itself for the reporting company stored in the module environment; a company-selected event
 * reloads it the same way. Loading picks the company's first available connection, which decides
 * the forms offered and whether licences and business sites can be chosen in dialogs. Confirming
 * finds the full form info for the chosen form, opens the document view in a new dialog host and
 * publishes an open-document event carrying every choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.Module.Events;
using LANBEREL.Repository.Entities;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions.Prism;
using Microsoft.Practices.Prism.Commands;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// View model for choosing period, year, form, licences and business sites before a new report
    /// is created; it is rebuilt for a company either on navigation or when a company is selected
    /// for reporting.
    /// </summary>
    internal class FsrarReportCreationParamsViewModel : WithCommandsViewModel, IFsrarReportCreationParamsViewModel
    {
        #region поля

        private IEventAggregator _eventAggregator;
        private IFsrarModuleEnvironment _moduleEnvironment;
        private IGlobalCommands _globalCommands;
        private IHostContentFactory _hostFactory;
        private IRegionManager _regionManager;
        private IFsrarFormInfoRepository _formRepository;
        private IFsrarDalFacade _dalFacade;
        private IFsrarUoWService _uowService;

        /// <summary>
        /// Null when no company is set or the company has no available connection. The form list
        /// and the licence and site commands depend on it.
        /// </summary>
        private IConnection _selectedConnection;
        /// <summary>
        /// Licences and business sites the report is made for; all of the connection's by default.
        /// </summary>
        private IEnumerable<ILicense> _selectedLicenses = Enumerable.Empty<ILicense>();
        private IEnumerable<IActivityArea> _selectedAreas = Enumerable.Empty<IActivityArea>();

        #endregion

        #region конструкторы

        public FsrarReportCreationParamsViewModel(
            IEventAggregator eventAggregator,
            IFsrarModuleEnvironment moduleEnvironment,
            IGlobalCommands globalCommands,
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            IFsrarFormInfoRepository formRepository,
            IFsrarDalFacade dalFacade,
            IFsrarUoWService uowService)
        {
            _eventAggregator = eventAggregator;
            _moduleEnvironment = moduleEnvironment;
            _globalCommands = globalCommands;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _formRepository = formRepository;
            _dalFacade = dalFacade;
            _uowService = uowService;

            ErrorRequest = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
            LicensesDialogRequest = new CanCloseUserDialogRequestt();
            AreasDialogRequest = new CanCloseUserDialogRequestt();
            // The CanExecute checks read CanSelectLicenses and CanSelectAreas, which are false
            // while no connection is loaded; the handlers rely on this when they use
            // _selectedConnection.
            _commands["SelectLicenses"] = new DelegateCommand(HandleSelectLicenses, () => CanSelectLicenses);
            _commands["SelectAreas"] = new DelegateCommand(HandleSelectAreas, () => CanSelectAreas);

            SubscribeEvents();
        }

        #endregion

        #region свойства

        /// <summary>
        /// Prism keeps this instance in the region after navigating away. Because
        /// IsNavigationTarget returns true, the same instance is reused for every navigation
        /// request, and navigation away is never refused.
        /// </summary>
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
            // Unregisters the confirm command registered in OnNavigatedTo, so it is only
            // registered while this view is shown.
            _globalCommands.UnregisterCommand("inf:ConfirmReportingCreationCommand");
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Confirmation is enabled through CanHandleGoNext, which needs a period, a year and a
            // form.
            _globalCommands.RegisterCommand("inf:ConfirmReportingCreationCommand",
                new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoNext, CanHandleGoNext)), true);

            // The parameter is cast with as, so a missing or non-company value gives null, leaving
            // no connection and no forms.
            SetupViewModel(_moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany);
        }

        public IEnumerable<PeriodType> Periods { get; private set; }

        /// <summary>
        /// Neither SelectedPeriod nor SelectedYear raises a change notice from its setter;
        /// SetupViewModel raises both after resetting them.
        /// </summary>
        public PeriodType? SelectedPeriod { get; set; }

        public int? SelectedYear { get; set; }

        public IEnumerable<IBaseReportingInfo> Forms { get; private set; }

        private IBaseReportingInfo _selectedForm;
        public IBaseReportingInfo SelectedForm
        {
            get { return _selectedForm; }
            set 
            { 
                _selectedForm = value;
                RaisePropertyChanged(() => SelectedForm);
            }
        }

        public UserDialogRequest ErrorRequest { get; private set; }

        public CanCloseUserDialogRequestt DialogRequest { get; set; }

        public CanCloseUserDialogRequestt LicensesDialogRequest { get; private set; }

        public CanCloseUserDialogRequestt AreasDialogRequest { get; private set; }

        /// <summary>
        /// The counts are computed from the current selection on each read, so they must be
        /// re-raised whenever the selection changes, as the dialog callbacks do.
        /// </summary>
        public int SelectedAreasCount { get { return _selectedAreas.Count(); } }

        public bool CanSelectAreas { get { return _selectedConnection != null && _selectedConnection.ActivityAreas.Any(); } }

        public int SelectedLicensesCount { get { return _selectedLicenses.Count(); } }

        public bool CanSelectLicenses { get { return _selectedConnection != null && _selectedConnection.Licenses.Any(); } }

        #endregion

        #region методы

        private void SetupViewModel(ICompany company)
        {
            _selectedConnection = null;
            if (company != null)
            {
                // RequiresNew gives the lookup its own unit of work. FirstOrDefault takes the
                // first available connection when there are several, and runs the query inside the
                // scope.
                using (_uowService.GetScope(UnitOfWork.UnitOfWorkScopeTransactionOptions.RequiresNew))
                {
                    _selectedConnection = _dalFacade.Repositories.ConnectionRepository.Query(
                        new FsrarConnectionQueryParam()
                        {
                            CompanyIdentifier = company.Identifier,
                            IsAvailable = true
                        }).FirstOrDefault();
                }
            }

            // Forms depend on the taxpayer type of the connection's company. With no connection
            // the list is null, so no form can be chosen and confirmation stays disabled.
            Forms = _selectedConnection != null ? _formRepository.GetInfosForCompany(_selectedConnection.Company.TaxpayerType) : null;
            // Periods are sorted by their description text, not by enum value.
            Periods = Enum.GetValues(typeof(PeriodType)).Cast<PeriodType>().OrderBy(p => p.ToDescription()).ToList();
            SelectedPeriod = null;
            // The year defaults to the current year; period and form start unselected.
            SelectedYear = DateTime.Now.Year;
            SelectedForm = null;

            // Notify
            RaisePropertyChanged(() => Periods);
            RaisePropertyChanged(() => SelectedPeriod);
            RaisePropertyChanged(() => SelectedYear);
            RaisePropertyChanged(() => Forms);
            RaisePropertyChanged(() => SelectedForm);
            // The counts and availability flags are re-raised because the connection behind them
            // may have changed.
            RaisePropertyChanged(() => SelectedLicensesCount);
            RaisePropertyChanged(() => CanSelectLicenses);
            RaisePropertyChanged(() => SelectedAreasCount);
            RaisePropertyChanged(() => CanSelectAreas);
        }

        /// <summary>
        /// Shows the licence choice in a dialog; the chosen licences replace the selection.
        /// </summary>
        private void HandleSelectLicenses()
        {
            // The host is created and raised before the selection view is navigated into its
            // region. The view model found there then receives the current selection, all of the
            // connection's licences and a callback.
            var host = _hostFactory.CreateHost();
            LicensesDialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, typeof(FsrarLicensesSelectingView).FullName);
            _regionManager.GetViewModel<IFsrarLicensesSelectingViewModel>(host.RegionName).Configure(_selectedLicenses, _selectedConnection.Licenses, licenses =>
            {
                // ToList fixes the chosen licences as they are when the callback runs.
                _selectedLicenses = licenses.ToList();
                RaisePropertyChanged(() => SelectedLicensesCount);
            });
        }

        /// <summary>
        /// Shows the business site choice in a dialog; the chosen sites replace the selection.
        /// </summary>
        private void HandleSelectAreas()
        {
            // Follows the same steps as HandleSelectLicenses, using the connection's business
            // sites.
            var host = _hostFactory.CreateHost();
            AreasDialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, typeof(FsrarActivityAreasSelectingView).FullName);
            _regionManager.GetViewModel<IFsrarActivityAreasSelectingViewModel>(host.RegionName).Configure(_selectedAreas, _selectedConnection.ActivityAreas, areas =>
            {
                _selectedAreas = areas.ToList();
                RaisePropertyChanged(() => SelectedAreasCount);
            });
        }

        private bool CanHandleGoNext()
        {
            return SelectedPeriod.HasValue && SelectedYear.HasValue && SelectedForm != null;
        }

        private void HandleGoNext()
        {
            // The selected item is only a reporting info. The full form info is the first one
            // whose reporting info has the same identifier.
            var formInfo = _formRepository.GetAll().FirstOrDefault(f => f.ReportingInfo != null && f.ReportingInfo.Identifier == SelectedForm.Identifier);

            if (formInfo != null)
            {
                // Вывести regionname для создания документа
                var host = _hostFactory.CreateHost();
                // The host is raised and the document view requested in its region before the
                // event is published. The event uses .Value on the period and year, which
                // CanHandleGoNext required to be set.
                DialogRequest.Raise(host);
                _regionManager.RequestNavigate(host.RegionName, "LANBEREL.Fsrar.Module.Views.FsrarDocumentView");

                _eventAggregator.GetEvent<FsrarOpenDocumentEvent>().Publish(
                    new FsrarOpenDocumentEventArg()
                        {
                            Mode = LANBEREL.FormInfrastructure.ViewMode.CreateNew,
                            SelectedFormInfo = formInfo,
                            SelectedPeriod = SelectedPeriod.Value,
                            SelectedYear = SelectedYear.Value,
                            Connection = _selectedConnection,
                            SelectedLicenses = _selectedLicenses,
                            SelectedAreas = _selectedAreas
                        });
            }
            else
            {
                // When no form info matches, only the error is shown and no dialog host is
                // created.
                ErrorRequest.Raise("Для указанного периода не найдена визуальная форма");
            }
        }

        private void SubscribeEvents()
        {
            // Selecting a company for reporting rebuilds the view model, whether or not it is
            // being navigated to.
            _eventAggregator.GetEvent<CompanyForReportingSelectedEvent>().Subscribe(HandleCompanyForReportingSelected);
        }

        private void HandleCompanyForReportingSelected(CompanyForReportingSelectedEventArg arg)
        {
            SetupViewModel(arg.ReportingCompany);
        }

        #endregion
    }
}
