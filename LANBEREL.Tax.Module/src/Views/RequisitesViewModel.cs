/*
 * Implements the wizard step that collects the request requisites. On arrival it reads from the
 * wizard context the connection's company, the KPPs of routes to the chosen tax authority, the KBK
 * list, and any values kept from an earlier visit. The period defaults to the current year up to
 * today. GoNext writes the values back into the context and sends the content region to the extra
 * requisites step. GoBack follows the region's navigation journal. Next stays unavailable until a
 * service and a valid period are set.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.Enums;
    using LANBEREL.Tax.LogicLayer.IonOnline;
    using LANBEREL.Tax.LogicLayer.Services;
    using LANBEREL.Tax.Module.Constants;
    using LANBEREL.Tax.Module.Enums;
    using LANBEREL.Tax.Module.Events;
    using LANBEREL.Tax.Module.Views.IonOnline;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using LANBEREL.Utility.WPF.Commands;

    /// <summary>
    /// Step of the online information wizard with the company details, the service, the KPP and
    /// the period of the request; Next stores them in the wizard context.
    /// </summary>
    public class RequisitesViewModel : BaseRequisitesViewModel, IRequisitesViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        private IonOnlineServiceType? _selectedIonOnlineService;
        private string _selectedCompanyKpp;
        private DateTime? _fromDate;
        private DateTime? _toDate;

        public RequisitesViewModel(ITaxModuleEnvironment environment, IIonOnlineInfoService ionInfoService,
            ITaxSettingsService taxSettingsService, IIonOnlinePackageService ionPackageService,
            IRegionManager regionManager, IEventAggregator eventAggregator)
            : base(environment, ionInfoService, taxSettingsService, ionPackageService)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            // Every service type is offered, in enum declaration order.
            IonOnlineServices = Enum.GetValues(typeof(IonOnlineServiceType)).Cast<IonOnlineServiceType>().ToList();
            // Both lists stay empty until the wizard context is read on arrival, so bindings never
            // see null.
            CompanyKppList = Enumerable.Empty<string>();
            KbkList = Enumerable.Empty<string>();

            _commands["GoNext"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoNext, CanHandleGoNext));
            _commands["GoBack"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoBack, CanHandleGoBack));
        }

        public bool IsBusy { get; private set; }

        public bool HasError
        {
            get { return ErrorMessage.IsNotNull(); }
        }

        public IIonErrorInfo ErrorMessage { get; private set; }

        public IEnumerable<IonOnlineServiceType> IonOnlineServices { get; private set; }

        public IonOnlineServiceType? SelectedIonOnlineService
        {
            get { return _selectedIonOnlineService; }
            set
            {
                _selectedIonOnlineService = value;
                RaisePropertyChanged(() => SelectedIonOnlineService);
            }
        }

        public IEnumerable<string> CompanyKppList { get; private set; }

        public string SelectedCompanyKpp
        {
            get { return _selectedCompanyKpp; }
            set
            {
                _selectedCompanyKpp = value;
                RaisePropertyChanged(() => SelectedCompanyKpp);
            }
        }

        public string CompanyName { get; private set; }

        public string CompanyInn { get; private set; }

        public string CompanyAddress { get; private set; }

        public IEnumerable<string> KbkList { get; private set; }

        public DateTime? FromDate
        {
            get { return _fromDate; }
            set
            {
                _fromDate = value;
                RaisePropertyChanged(() => FromDate);
            }
        }

        public DateTime? ToDate
        {
            get { return _toDate; }
            set
            {
                _toDate = value;
                RaisePropertyChanged(() => ToDate);
            }
        }

        protected override void OnNavigatedToInner(NavigationContext navigationContext)
        {
            // Announces that the requisites step is now the current one.
            _eventAggregator.GetEvent<IonWizardStateChangeEvent>().Publish(IonOnlineWizardsSteps.RequisitesStep);
        }

        protected override void OnNavigatedFromInner(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// The company comes from the connection of the wizard; the KPPs are those of the routes to
        /// the chosen tax authority.
        /// </summary>
        protected override void SetupViewModelFromWizardContext()
        {
            // The connection and its company must be in the context; otherwise reading their
            // fields below throws.
            var connection = _wizardContext.GetItem<IConnection>(IonOnlineParamNames.Connection.ToStringValue());
            var taxCode = _wizardContext.GetItem<string>(IonOnlineParamNames.SelectedTaxDepartmentCode.ToStringValue());

            CompanyName = connection.Company.CompanyFullName;
            CompanyInn = connection.Company.InnString;
            CompanyAddress = connection.Company.Address.With(a => a.ToString());
            // For example, routes (A, "111"), (A, ""), (A, "111") and (B, "222") with chosen tax
            // code A give just "111"; empty KPPs and duplicates are dropped.
            CompanyKppList = connection.Routes
                .Where(r => r.TaxCode == taxCode)
                .Select(r => r.KppString)
                .Where(k => !string.IsNullOrEmpty(k))
                .Distinct()
                .ToList();
            // A null KBK list from the context is replaced with an empty one, so the write-back
            // never stores null.
            KbkList = _wizardContext.GetItem<IEnumerable<string>>(IonOnlineParamNames.KBKCollection.ToStringValue()) ?? Enumerable.Empty<string>();

            // A KPP saved on an earlier visit takes priority; otherwise the first listed KPP is
            // used, or null when no route matches.
            SelectedCompanyKpp = _wizardContext.GetItem<string>(IonOnlineParamNames.CompanyKpp.ToStringValue()) ?? CompanyKppList.FirstOrDefault();
            // The presence check reads the item as object, because the enum read below has no null
            // to signal absence.
            if (_wizardContext.GetItem<object>(IonOnlineParamNames.SelectedServiceType.ToStringValue()) != null)
            {
                SelectedIonOnlineService = _wizardContext.GetItem<IonOnlineServiceType>(IonOnlineParamNames.SelectedServiceType.ToStringValue());
            }

            // Without saved dates, the period runs from the first of January of the current year
            // up to today.
            FromDate = _wizardContext.GetItem<DateTime?>(IonOnlineParamNames.ReportingFromDate.ToStringValue()) ?? new DateTime(DateTime.Today.Year, 1, 1);
            ToDate = _wizardContext.GetItem<DateTime?>(IonOnlineParamNames.ReportingToDate.ToStringValue()) ?? DateTime.Today;

            // These properties have private auto setters that raise nothing, so their changes are
            // announced here; the other setters raised their own.
            RaisePropertyChanged(() => CompanyName);
            RaisePropertyChanged(() => CompanyInn);
            RaisePropertyChanged(() => CompanyAddress);
            RaisePropertyChanged(() => CompanyKppList);
            RaisePropertyChanged(() => KbkList);
        }

        protected override void SetupWizardContextFromViewModel()
        {
            _wizardContext.AddItem(IonOnlineParamNames.CompanyName.ToStringValue(), CompanyName);
            _wizardContext.AddItem(IonOnlineParamNames.CompanyInn.ToStringValue(), CompanyInn);
            _wizardContext.AddItem(IonOnlineParamNames.CompanyAddress.ToStringValue(), CompanyAddress);
            _wizardContext.AddItem(IonOnlineParamNames.CompanyKpp.ToStringValue(), SelectedCompanyKpp);
            // These Value reads depend on CanHandleGoNext having required a service and both dates
            // before HandleGoNext runs this method.
            _wizardContext.AddItem(IonOnlineParamNames.SelectedServiceType.ToStringValue(), SelectedIonOnlineService.Value);
            _wizardContext.AddItem(IonOnlineParamNames.ReportingFromDate.ToStringValue(), FromDate.Value);
            _wizardContext.AddItem(IonOnlineParamNames.ReportingToDate.ToStringValue(), ToDate.Value);
            // The report year comes from the end date, so a period that crosses New Year counts as
            // the later year.
            _wizardContext.AddItem(IonOnlineParamNames.ReportYear.ToStringValue(), ToDate.Value.Year);
            _wizardContext.AddItem<IEnumerable<string>>(IonOnlineParamNames.KBKCollection.ToStringValue(), KbkList);
        }

        protected override string BuildRequestText()
        {
            // This step builds no request text; it only collects values.
            return string.Empty;
        }

        private bool CanHandleGoNext()
        {
            // Next is disabled when the service or either date is missing or the start is after
            // the end; equal dates are allowed.
            return !IsBusy && SelectedIonOnlineService.HasValue && FromDate.HasValue && ToDate.HasValue && FromDate <= ToDate;
        }

        private void HandleGoNext()
        {
            // Values are stored before navigating, so the next step, which fills itself from the
            // context on arrival, sees them.
            SetupWizardContextFromViewModel();
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.ExtraRequisitesView);
        }

        private bool CanHandleGoBack()
        {
            // Back is enabled only when the navigation service, set on arrival, has a journal with
            // an entry to return to.
            return _navigationService.With(n => n.Journal).IsNotNull() && _navigationService.Journal.CanGoBack;
        }

        private void HandleGoBack()
        {
            _navigationService.Journal.GoBack();
        }
    }
}
