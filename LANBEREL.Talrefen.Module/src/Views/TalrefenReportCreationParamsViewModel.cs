/*
 * Collects period, year and form for a new document and starts its creation. The company comes
 * from two places: the module environment when the view is navigated to, or a
 * CompanyForReportingSelectedEvent at any time afterwards. Both paths run SetupViewModel, which
 * finds the company's first available connection and the forms for its taxpayer type. The confirm
 * command is registered only between OnNavigatedTo and OnNavigatedFrom. Confirming opens a host
 * dialog, navigates it to the document view and publishes an open-document event in create mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Entities;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Enums;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Talrefen.FormInfrastructure.Forms;
using LANBEREL.Talrefen.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using IConnection = LANBEREL.Talrefen.DAL.Entities.IConnection;

namespace LANBEREL.Talrefen.Module.Views
{
    /// <summary>
    /// Выбор периода, года и формы перед созданием документа РПН для выбранной компании.
    /// </summary>
    internal class TalrefenReportCreationParamsViewModel : WithCommandsViewModel, ITalrefenReportCreationParamsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ITalrefenModuleEnvironment _moduleEnvironment;
        private readonly IGlobalCommands _globalCommands;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private readonly ITalrefenFormInfoRepository _formRepository;
        private readonly ITalrefenDalFacade _dalFacade;
        private readonly ITalrefenUoWService _uowService;
        /// <summary>
        /// Set only by SetupViewModel. It is null when no company was given or the company has no
        /// available connection, and it is passed on unchanged in the open-document event.
        /// </summary>
        private IConnection _selectedConnection;
        private IBaseReportingInfo _selectedForm;

        public TalrefenReportCreationParamsViewModel(
            IEventAggregator eventAggregator,
            ITalrefenModuleEnvironment moduleEnvironment,
            IGlobalCommands globalCommands,
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            ITalrefenFormInfoRepository formRepository,
            ITalrefenDalFacade dalFacade,
            ITalrefenUoWService uowService)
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

            // Nothing here unsubscribes, so every company selection re-runs SetupViewModel,
            // whether or not the view is currently shown.
            _eventAggregator.GetEvent<CompanyForReportingSelectedEvent>().Subscribe(HandleCompanyForReportingSelected);
        }

        /// <summary>
        /// The instance stays in the region after navigating away, and IsNavigationTarget always
        /// returns true, so the same instance is reused; this is why SetupViewModel resets every
        /// choice on each visit.
        /// </summary>
        public bool KeepAlive { get { return true; } }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Leaving the view is never vetoed.
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Removes the command that OnNavigatedTo registers under the same name, so the confirm
            // command is registered only while this view is the navigation target.
            _globalCommands.UnregisterCommand("inf:ConfirmReportingCreationCommand");
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Registered again on every visit; CanHandleGoNext decides when HandleGoNext may run.
            _globalCommands.RegisterCommand("inf:ConfirmReportingCreationCommand",
                new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoNext, CanHandleGoNext)), true);

            // The parameter is cast with as, so a missing or non-company value gives null, which
            // leaves Forms null with nothing to choose.
            SetupViewModel(_moduleEnvironment.GetParameter(ModuleEnvironmentParams.ReportingCompany) as ICompany);
        }

        public IEnumerable<PeriodType> Periods { get; private set; }

        /// <summary>
        /// SelectedPeriod and SelectedYear do not raise PropertyChanged themselves; SetupViewModel
        /// raises it for them after resetting them.
        /// </summary>
        public PeriodType? SelectedPeriod { get; set; }

        public int? SelectedYear { get; set; }

        public IEnumerable<IBaseReportingInfo> Forms { get; private set; }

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

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        private void SetupViewModel(ICompany company)
        {
            // The connection is reset first, so a company without an available connection cannot
            // keep the previous company's connection.
            _selectedConnection = null;
            if (company != null)
            {
                // A new unit-of-work scope is opened and disposed right after the query, so this
                // lookup does not join a scope that is already open around the caller.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                {
                    // Of several available connections only the first one returned is used; if
                    // there are none, the result is null.
                    _selectedConnection = _dalFacade.Repositories.ConnectionRepository.Query(
                        new TalrefenConnectionQueryParam
                        {
                            CompanyIdentifier = company.Identifier,
                            IsAvailable = true
                        }).FirstOrDefault();
                }
            }

            Forms = _selectedConnection != null ? _formRepository.GetInfosForCompany(_selectedConnection.Company.TaxpayerType) : null;
            // Sorted by the ToDescription text, not by enum value, so the order is alphabetical by
            // description.
            Periods = Enum.GetValues(typeof(PeriodType)).Cast<PeriodType>().OrderBy(p => p.ToDescription()).ToList();
            SelectedPeriod = null;
            // The year defaults to the current one, so after setup only the period and the form
            // still have to be picked.
            SelectedYear = DateTime.Now.Year;
            // Set through the property, whose setter raises its own notification; the four calls
            // below cover the remaining properties.
            SelectedForm = null;

            RaisePropertyChanged(() => Periods);
            RaisePropertyChanged(() => SelectedPeriod);
            RaisePropertyChanged(() => SelectedYear);
            RaisePropertyChanged(() => Forms);
        }

        private void HandleCompanyForReportingSelected(CompanyForReportingSelectedEventArg arg)
        {
            SetupViewModel(arg.ReportingCompany);
        }

        private bool CanHandleGoNext()
        {
            // All three must be set; because SetupViewModel always fills the year, this in
            // practice waits on period and form.
            return SelectedPeriod.HasValue && SelectedYear.HasValue && SelectedForm != null;
        }

        private void HandleGoNext()
        {
            // Maps the chosen reporting info to its visual form by Identifier, scanning all form
            // infos and skipping those without ReportingInfo; the first match is used.
            var formInfo = _formRepository.GetAll().FirstOrDefault(f => f.ReportingInfo != null && f.ReportingInfo.Identifier == SelectedForm.Identifier);
            if (formInfo == null)
            {
                // Returns before any dialog or navigation, so nothing is opened when no form
                // matches.
                ErrorRequest.Raise("Для указанного периода не найдена визуальная форма");
                return;
            }

            // A new host is created on each call; the dialog is raised with it, and its region is
            // then navigated to the document view by name.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, "LANBEREL.Talrefen.Module.Views.TalrefenDocumentView");

            // Published only after navigation has been requested. SelectedPeriod.Value and
            // SelectedYear.Value rely on CanHandleGoNext having passed, because Value throws
            // InvalidOperationException on an empty nullable.
            _eventAggregator.GetEvent<TalrefenOpenDocumentEvent>().Publish(new TalrefenOpenDocumentEventArg
            {
                Mode = ViewMode.CreateNew,
                SelectedFormInfo = formInfo,
                SelectedPeriod = SelectedPeriod.Value,
                SelectedYear = SelectedYear.Value,
                Connection = _selectedConnection
            });
        }
    }
}
