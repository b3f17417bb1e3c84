/*
 * Runs the greeting step of a wizard, where the user picks a tax department code. The codes are
 * read from the shared wizard context and narrowed to those beginning with "77" or "99". One is
 * preselected when the context supplied exactly one code. Going next writes the chosen code back
 * into the wizard context and then navigates the content panel region to the requisites view.
 * Going back or cancelling steps back through the navigation journal.
 */
#region References
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Enums;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Module.Views.IonOnline;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using System.Linq;
using LANBEREL.Utility.Extensions;
#endregion

namespace LANBEREL.Tax.Module.Views
{
    public class GreetingViewModel : IonOnlineBaseViewModel, IGreetingViewModel
    {
        #region Fields

        private IEventAggregator _eventAggregator;
        protected IEnumerable<string> _taxDepartmentCodes;
        protected string _slectedDepartmentCode;
        protected IRegionManager _regionManager;

        #endregion

        #region Constructors and destructors

        public GreetingViewModel(ITaxModuleEnvironment environment, IRegionManager regionManager, IEventAggregator eventAggregator) : base(environment)
        {
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;

            // Registers the three commands in the shared command dictionary as soon as the view
            // model is built.
            ConfigureCommands();
        }

        ~GreetingViewModel()
        {

        }

        #endregion

        #region Properties

        public string SelectedDepartmentCode
        {
            get { return _slectedDepartmentCode; }
            set
            {
                _slectedDepartmentCode = value;
                RaisePropertyChanged(() => SelectedDepartmentCode);
            }
        }

        public IEnumerable<string> TaxDepartmentsCodes
        {
            get { return _taxDepartmentCodes; }
            set
            {
                _taxDepartmentCodes = value;
                RaisePropertyChanged(() => TaxDepartmentsCodes);
            }
        }

        #endregion

        #region Overrided members

        protected override void OnNavigatedToInner(NavigationContext navigationContext)
        {
            // Tells subscribers of the wizard state event that the greeting step is now current.
            _eventAggregator.GetEvent<IonWizardStateChangeEvent>().Publish(IonOnlineWizardsSteps.GreetingStep);
        }

        protected override void SetupViewModelFromWizardContext()
        {
            var taxDepCodes = _wizardContext.GetItem<IEnumerable<string>>(IonOnlineParamNames.TaxDepartmentsCodesCollection.ToStringValue());
            // The filter is a deferred query, so it is re-run each time the bound list is
            // enumerated.
            TaxDepartmentsCodes = taxDepCodes.Where(s => s.StartsWith("77") || s.StartsWith("99"));

            // The count is taken on the unfiltered collection. If that single code matches neither
            // prefix, FirstOrDefault assigns null.
            if (taxDepCodes.Count() == 1)
            {
                SelectedDepartmentCode =  taxDepCodes.Where(s => s.StartsWith("77") || s.StartsWith("99")).FirstOrDefault();
            }
        }

        protected override void OnNavigatedFromInner(NavigationContext navigationContext)
        {

        }

        protected override void SetupWizardContextFromViewModel()
        {
            // The selection is stored under a fixed parameter name so that later wizard steps can
            // read it.
            _wizardContext.AddItem(IonOnlineParamNames.SelectedTaxDepartmentCode.ToStringValue(), SelectedDepartmentCode);
        }

        #endregion

        #region Commands

        private void ConfigureCommands()
        {
            // The command wrapper re-queries CanHandleGoNext, so Next stays disabled until a code
            // is selected.
            _commands["GoNext"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoNext, CanHandleGoNext));
            _commands["GoBack"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoBack, CanHandleGoBack));
            // Cancel shares the Back handlers, so it also steps back through the journal.
            _commands["Cancel"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleGoBack, CanHandleGoBack));
        }

        bool CanHandleGoNext()
        {
            return SelectedDepartmentCode.IsNullEmpty().Not();
        }

        void HandleGoNext()
        {
            // The context is written before navigation starts, so the target view sees the
            // selection.
            SetupWizardContextFromViewModel();
            _regionManager.RequestNavigate("inf:ReportingContentPanelRegion", ViewNames.RequisitesView);
        }

        bool CanHandleGoBack()
        {
            // With guards against a missing navigation service, so the journal is only read when
            // one exists.
            return _navigationService.With(n => n.Journal).IsNotNull() && _navigationService.Journal.CanGoBack;
        }

        void HandleGoBack()
        {
            _navigationService.Journal.GoBack();
        }

        #endregion

    }
}
