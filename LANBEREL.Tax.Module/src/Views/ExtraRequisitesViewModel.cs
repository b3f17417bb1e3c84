/*
 * Collects the optional extra parameters for one IonOnline wizard step; which parameters apply
 * depends on the selected service type. On arrival, SetupViewModelFromWizardContext fills the
 * properties from the shared wizard context. The Use* flags, derived from SelectedIonService,
 * decide which fields IsValid checks and which values SetupWizardContextFromViewModel writes back.
 * GoNext is enabled only while IsValid holds. It stores the choices in the context before
 * requesting navigation to the response view, so that view can read them.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.Module.Views.IonOnline;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace LANBEREL.Tax.Module.Views
{
    public class ExtraRequisitesViewModel : IonOnlineBaseViewModel, IExtraRequisitesViewModel
    {
        private IEventAggregator _eventAggregator;
        protected IRegionManager _regionManager;
        protected IonOnlineServiceType _selectedIonService;
        protected IonOnlineDetalizationType? _selectedDetalizationType;
        protected bool _isPrintableVersion;
        protected bool _groupByPaymentType;
        protected IList _selectedKBKList;
        protected IEnumerable<string> _kbkList;
        protected bool _isBussy;
        /// <summary>
        /// Holds the last value computed by the StateSelectionKBK getter, which recomputes it from
        /// the list counts on each read.
        /// </summary>
        private bool _stateSelection;

        #region Constructors

        public ExtraRequisitesViewModel(ITaxModuleEnvironment environment, IRegionManager regionManager, IEventAggregator eventAggregator)
            : base(environment)
        {
            IsBusy = false;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _stateSelection = false;
            // Commands are registered last so their predicates see the injected services and the
            // initial IsBusy = false.
            ConfigureCommands();
        }
        #endregion

        #region Protected Methods
        protected override void OnNavigatedToInner(NavigationContext navigationContext)
        {
            // Tells subscribers of IonWizardStateChangeEvent that the wizard is now on the
            // extra-requisites step.
            _eventAggregator.GetEvent<IonWizardStateChangeEvent>().Publish(IonOnlineWizardsSteps.ExtraRequisitesStep);
        }

        protected override void SetupViewModelFromWizardContext()
        {
            // Set first because the Use* flags, and so the fields that apply, depend on the
            // service type.
            SelectedIonService = _wizardContext.GetItem<IonOnlineServiceType>(IonOnlineParamNames.SelectedServiceType.ToStringValue());

            // Orders all enum values with ByPriorityComparer and takes the first one;
            // FirstOrDefault only matters if the enum has no values.
            SelectedDetalizationType = IonDetalizationTypes.OrderBy(x => x, new ByPriorityComparer<IonOnlineDetalizationType>()).FirstOrDefault();

            KbkCollection = _wizardContext.GetItem<IEnumerable<string>>(IonOnlineParamNames.KBKCollection.ToStringValue());
            // Copied with ToList because SelectedKBKList is a non-generic IList.
            SelectedKBKList = _wizardContext.GetItem<IEnumerable<string>>(IonOnlineParamNames.SelectedKBKList.ToStringValue()).With(k => k.ToList());
            SelectedDetalizationType = _wizardContext.GetItem<IonOnlineDetalizationType?>(IonOnlineParamNames.SelectedDetalizationType.ToStringValue());
        }

        protected override void OnNavigatedFromInner(NavigationContext navigationContext)
        {

        }

        protected override void SetupWizardContextFromViewModel()
        {
            // Only the parameters that apply to the current service are written, so the context
            // never gets values for fields this service hides.
            if (UseKBK)
            {
                var list = new List<string>();
                // Items are copied one by one from the non-generic list and non-string entries are
                // skipped; with nothing selected, an empty list is stored.
                if (SelectedKBKList.IsNotNull())
                    foreach (var kbk in SelectedKBKList)
                        if (kbk is string)
                            list.Add((string)kbk);

                _wizardContext.AddItem<IEnumerable<string>>(IonOnlineParamNames.SelectedKBKList.ToStringValue(), list);
            }
            if (UseDetalization)
            {
                // Value is read directly because GoNext is enabled only when IsValid passes, and
                // IsValid rejects a null detalization type when UseDetalization is true.
                _wizardContext.AddItem(IonOnlineParamNames.SelectedDetalizationType.ToStringValue(), SelectedDetalizationType.Value);
                _wizardContext.AddItem(IonOnlineParamNames.IsPrintableVersion.ToStringValue(), IsPrintableVersion);
            }
            if (UsePaymentGrouping)
            {
                _wizardContext.AddItem(IonOnlineParamNames.UsePaymentGrouping.ToStringValue(), GroupByPaymentType);
            }
        }

        public bool NonUseAdditionalParams
        {
            get
            {
                // True only for TemporaryStorage; IsValid then skips all field checks, because
                // that service has no extra parameters.
                return SelectedIonService == IonOnlineServiceType.TemporaryStorage;
            }
        }

        public bool UseDetalization
        {
            get
            {
                return SelectedIonService == IonOnlineServiceType.NotPaidInTime;
            }
        }
        public bool UsePaymentGrouping
        {
            get
            {
                return SelectedIonService == IonOnlineServiceType.NotPaidPayments;
            }
        }
        public bool UseKBK
        {
            get
            {
                // Three service types use KBK selection; NotPaidPayments is the one that also uses
                // payment grouping.
                return SelectedIonService == IonOnlineServiceType.MonthlyBalances
                    || SelectedIonService == IonOnlineServiceType.NotPaidPayments
                    || SelectedIonService == IonOnlineServiceType.PaidPayments;
            }
        }
        #endregion

        #region Public Properties

        public bool IsValid
        {
            get
            {
                // Example: MonthlyBalances with an empty or null KBK selection returns false, but
                // TemporaryStorage always returns true.
                if (!NonUseAdditionalParams)
                {
                    // For the detalization service a detalization type must be selected, or GoNext
                    // stays disabled; the printable and grouping boxes are optional.
                    if ((UseDetalization && SelectedDetalizationType == null) 
                        || (UseKBK && (SelectedKBKList == null ||  SelectedKBKList.Count  == 0)))
                        return false;
                }
                return true;
            }
        }

        public bool IsBusy
        {
            get
            {
                return _isBussy;
            }
            set
            {
                _isBussy = value;
                // CanHandleGoNext reads IsBusy, so changing it affects whether GoNext is enabled.
                RaisePropertyChanged(() => IsBusy);
            }
        }
        public IList SelectedKBKList
        {
            get
            {
                return _selectedKBKList;
            }
            set
            {
                _selectedKBKList = value;
                RaisePropertyChanged(() => SelectedKBKList);
                // StateSelectionKBK is derived from this list, so bindings to it are refreshed as
                // well.
                RaisePropertyChanged(() => StateSelectionKBK);
            }
        }
        
		public IEnumerable<string>  KbkCollection
        {
            get
            {
                return _kbkList;
            }
            set
            {
                _kbkList = value;
                RaisePropertyChanged(() => KbkCollection);
            }
        }

        public bool GroupByPaymentType
        {
            get
            {
                return _groupByPaymentType;
            }
            set
            {
                _groupByPaymentType = value;
                RaisePropertyChanged(() => GroupByPaymentType);
            }
        }

        public bool IsPrintableVersion
        {
            get
            {
                return _isPrintableVersion;
            }
            set
            {
                _isPrintableVersion = value;
                RaisePropertyChanged(() => IsPrintableVersion);
            }
        }

        public IonOnlineDetalizationType? SelectedDetalizationType
        {
            get
            {
                return _selectedDetalizationType;
            }
            set
            {
                _selectedDetalizationType = value;
                RaisePropertyChanged(() => SelectedDetalizationType);
            }
        }

        public IEnumerable<IonOnlineDetalizationType> IonDetalizationTypes
        {
            get
            {
                // Yields every enum value in declaration order on each enumeration; there is no
                // caching or filtering.
                foreach (IonOnlineDetalizationType itemType in System.Enum.GetValues(typeof(IonOnlineDetalizationType)))
                {
                    yield return itemType;
                }

            }
        }

        public IonOnlineServiceType SelectedIonService
        {
            get
            {
                return _selectedIonService;
            }
            set
            {
                _selectedIonService = value;
                RaisePropertyChanged(() => SelectedIonService);
                // Each Use* flag and NonUseAdditionalParams is computed from this property, so all
                // of them are raised together.
                RaisePropertyChanged(() => UseDetalization);
                RaisePropertyChanged(() => UsePaymentGrouping);
                RaisePropertyChanged(() => UseKBK);
                RaisePropertyChanged(() => NonUseAdditionalParams);
            }
        }
        
        public bool StateSelectionKBK
        {
            get
            {
                // True only when the selection count equals the full KBK count. Example: 5 of 5
                // gives true, 3 of 5 gives false, and a null selection gives false.
                if (SelectedKBKList.IsNotNull())
                {
                    if (KbkCollection.Count() == SelectedKBKList.Count)
                    {
                        _stateSelection = true;
                    }
                    else
                    {
                        _stateSelection = false;
                    }
                }
                else
                {
                    _stateSelection = false;
                }
                return _stateSelection;
            }
            set
            {
                _stateSelection = value;
                // The getter ignores the stored value and recomputes it, so setting this only
                // notifies bindings.
                RaisePropertyChanged(() => StateSelectionKBK);
            }
        }
        #endregion

        #region Commands and handlers

        private void ConfigureCommands()
        {
            // GoNext and GoBack have can-execute predicates; the other two commands are built
            // without one.
            _commands["GoNext"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoNext, CanHandleGoNext));
            _commands["GoBack"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoBack, CanHandleGoBack));
            _commands["CancelExstraRequisit"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleCancelExstraRequisit));
            _commands["SelectAll"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleSelectAllKBK));
         
        }

        private bool CanHandleGoNext()
        {
            // Blocks a second GoNext while one is running, as well as when the current service's
            // required fields are missing.
            return !IsBusy 
                && IsValid;
        }

        private void HandleGoNext()
        {
            IsBusy = true;
            // The context must be filled before navigating, so the response view reads the values
            // chosen here.
            SetupWizardContextFromViewModel();
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.ResponceView);
            IsBusy = false;
        }

        private bool CanHandleGoBack()
        {
            // With guards against a null navigation service before its journal is read.
            return _navigationService.With(n => n.Journal)
                   .IsNotNull() && _navigationService.Journal.CanGoBack;
        }

        private void HandleGoBack()
        {
            _navigationService.Journal.GoBack();
        }

        private void HandleCancelExstraRequisit()
        {
            // Leaves the wizard and goes to the documents view without writing anything to the
            // wizard context.
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.IonOnlineDocumentsView);
        }

        private void HandleSelectAllKBK()
        {
            // Works as a toggle. Example with 5 KBKs: no selection or 3 selected selects all 5,
            // and 5 selected clears the selection.
            if (StateSelectionKBK == false && (SelectedKBKList.IsNull() || (KbkCollection.IsNotNull() && SelectedKBKList.Count != KbkCollection.Count())))
            {
                SelectedKBKList = KbkCollection.ToList();
                // Raised again after assignment so a select-all control bound to it is refreshed.
                RaisePropertyChanged(() => StateSelectionKBK);
            }
            else if (SelectedKBKList.IsNotNull() && SelectedKBKList.Count > 0)
            {
                // The selection is cleared to null, not to an empty list; IsValid treats both as
                // an empty selection.
                SelectedKBKList = null;
            }
        }

        private bool CanHandleClearSelectedKBK()
        {
            return SelectedKBKList.IsNotNull() && SelectedKBKList.Count > 0;
        }
        #endregion
    }
}
