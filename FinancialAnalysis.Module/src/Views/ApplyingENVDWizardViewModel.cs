/*
 * Drives a wizard whose pages are the ReportingYear, TransitionParametrs, Analysis, Calculation
 * and Result steps, all shown in the "an:ApplyingENVDStepRegion" region. Each change of Step
 * navigates that region to the page's view, initializes the page's view model from a shared wizard
 * context, and rebuilds the Next, Back and Cancel commands. Moving forward first copies what the
 * user entered on the page being left (year, parameters, analysis result) into the context. Moving
 * backward replaces the context with a copy that keeps only what the target page and earlier pages
 * produced. Page view models are found among the views currently in the region, so navigation must
 * come before their lookup.
 */
using System;
using System.Linq;
using System.Windows.Input;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.Module.Enums;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Tax.DAL;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// ViewModel для представления<br/>
    /// <see cref="FinancialAnalysis.Module.Views.ApplyingENVDWizardView"/>
    /// </summary>
    public class ApplyingENVDWizardViewModel : BaseViewModel, IRegionMemberLifetime, INavigationAware
    {
        #region Fields
        private IRegionManager _regionManager;
        private IUnityContainer _container;
        private IEventAggregator _eventAggregator;

        private ICommand _nextCommand;
        private ICommand _backCommand;
        private ICommand _cancelCommand;

        /// <summary>
        /// Step that was current before the last change; UpdateViewStep uses it to know which page
        /// is being left and whether the move is forward or backward.
        /// </summary>
        private ApplyingENVDStep _preStep;
        private ApplyingENVDStep _step;

        /// <summary>
        /// Data gathered across pages. It is replaced with a new instance on backward moves rather
        /// than edited, so any reference held to an older instance no longer reflects the wizard.
        /// </summary>
        private ApplyingENVDWizardContext _context;

        private readonly CompanyTreeViewContext _treeContext;
        #endregion

        #region CTOR

        /// <summary>
        /// Конструктор WizardViewModel
        /// </summary>
        public ApplyingENVDWizardViewModel(
            ITaxAnalysisBuilderConfigurate taxBuilderConfigurate,
            IRegionManager regionManager,
            IEventAggregator eventASggregator,
            IUnityContainer container,
            CompanyTreeViewContext treeContext)
        {
            _regionManager = regionManager;
            _container = container;
            _eventAggregator = eventASggregator;
            _treeContext = treeContext;

            // The year starts as the current calendar year, so the year page has a value to
            // initialize from on first entry.
            _context = new ApplyingENVDWizardContext()
            {
                Company = _treeContext.Company,
                Year = DateTime.Now.Year
            };

            // Request raised by ErrorCallback with the exception's message.
            ErrorDialog = new UserDialogRequest();
        }
        #endregion

        public ApplyingENVDStep Step
        {
            get { return _step; }
            private set
            {
                // Assigning the step that is already current does nothing: no page navigation,
                // context update or command rebuild happens.
                if (_step == value)
                    return;
                // The old step must be saved before it is overwritten, otherwise UpdateViewStep
                // could not harvest the page being left. The commands are rebuilt last, after the
                // new page has been navigated to and initialized.
                _preStep = _step;
                _step = value;
                RaisePropertyChanged(() => Step);
                UpdateViewStep(_preStep, _step);
                UpdateCommands(_step);
            }
        }

        /// <summary>
        /// Команда перехода к следующей странице Wizard
        /// </summary>
        public ICommand NextCommand
        {
            get { return _nextCommand; }
            private set
            {
                _nextCommand = value ?? null;
                RaisePropertyChanged(() => NextCommand);
            }
        }

        /// <summary>
        /// Команда перехода к предыдущей странице Wizard
        /// </summary>
        public ICommand BackCommand
        {
            get { return _backCommand; }
            private set
            {
                _backCommand = value ?? null;
                RaisePropertyChanged(() => BackCommand);
            }
        }

        /// <summary>
        /// Команда переходак началу Wizard
        /// </summary>
        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
            private set
            {
                _cancelCommand = value ?? null;
                RaisePropertyChanged(() => CancelCommand);
            }
        }

        public UserDialogRequest ErrorDialog { get; private set; }

        /// <summary>
        /// False lets the region remove this view when it is navigated away from.
        /// </summary>
        public bool KeepAlive { get { return false; } }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;

        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _regionManager.DeactivateRegion("an:ApplyingENVDStepRegion");
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Entering the wizard always targets the year page; if Step already equals
            // ReportingYear the setter returns early and neither the page nor the commands are
            // refreshed.
            Step = ApplyingENVDStep.ReportingYear;
        }

        /// <summary>
        /// A null command means the page has no such action: the year page offers only Next, the
        /// result page only Cancel. Every Cancel returns to ReportingYear. Each call creates new
        /// DelegateCommand instances, and the property setters raise change notifications so
        /// bindings pick up the new commands.
        /// </summary>
        private void UpdateCommands(ApplyingENVDStep step)
        {
            switch (step)
            {
                case ApplyingENVDStep.ReportingYear:
                    {
                        BackCommand = null;
                        NextCommand = new DelegateCommand(() => { Step = ApplyingENVDStep.TransitionParametrs; });
                        CancelCommand = null;
                        break;
                    }
                case ApplyingENVDStep.TransitionParametrs:
                    {
                        BackCommand = new DelegateCommand(() => { Step = ApplyingENVDStep.ReportingYear; });
                        NextCommand = new DelegateCommand(() => { Step = ApplyingENVDStep.Analysis; });
                        CancelCommand = new DelegateCommand(() => { Step = ApplyingENVDStep.ReportingYear; });
                        break;
                    }
                case ApplyingENVDStep.Analysis:
                    {
                        BackCommand = new DelegateCommand(() => { Step = ApplyingENVDStep.TransitionParametrs; });
                        // The result is read here, before Step changes, because it decides the
                        // next page: if applying is possible the wizard goes to Calculation,
                        // otherwise it skips straight to Result. A null result keeps the wizard on
                        // Analysis.
                        NextCommand = new DelegateCommand(() =>
                        {
                            var viewModel = this.GetViewModel<ApplyingENVDReportViewModel>();
                            _context.Result = viewModel.With(x => x.Adapter).With(x => x.Item);
                            if (_context.Result == null)
                                return;
                            if (_context.Result.ВозможностьПрименения)
                                Step = ApplyingENVDStep.Calculation;
                            else
                                Step = ApplyingENVDStep.Result;
                        });
                        CancelCommand = new DelegateCommand(() => { Step = ApplyingENVDStep.ReportingYear; });
                        break;
                    }
                case ApplyingENVDStep.Calculation:
                    {
                        BackCommand = new DelegateCommand(() => { Step = ApplyingENVDStep.Analysis; });
                        NextCommand = new DelegateCommand(() => { Step = ApplyingENVDStep.Result; });
                        CancelCommand = new DelegateCommand(() => { Step = ApplyingENVDStep.ReportingYear; });
                        break;
                    }
                case ApplyingENVDStep.Result:
                    {
                        BackCommand = null;
                        NextCommand = null;
                        CancelCommand = new DelegateCommand(() => { Step = ApplyingENVDStep.ReportingYear; });
                        break;
                    }
            }
        }

        private void ErrorCallback(Exception error)
        {
            // The reset and the dialog are queued on the UI dispatcher because changing Step
            // drives region navigation and raises bound property notifications.
            UIThreadDispatcher.Instance.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                (Action)(() =>
                {
                    // If the wizard is already on ReportingYear, this assignment does nothing and
                    // only the dialog is shown.
                    Step = ApplyingENVDStep.ReportingYear;
                    ErrorDialog.Raise(error.Message);
                }));
        }

        #region UpdateViewStep

        /// <summary>
        /// Обновление данных при выходе на след. страницу
        /// </summary>
        private void UpdateViewStep(ApplyingENVDStep fromStep, ApplyingENVDStep toStep)
        {
            #region Обновление контекста при движении далее
            // Forward or backward is decided by comparing the numeric step values, so the enum
            // must be declared in wizard order for the context to be harvested or trimmed
            // correctly.
            if (toStep > fromStep)
            {
                // Forward moves copy the input of the page being left into the context while that
                // page's view is still in the region; leaving Calculation or Result adds nothing.
                switch (fromStep)
                {
                    case ApplyingENVDStep.Calculation:
                        break;
                    case ApplyingENVDStep.Result:
                        break;
                    case ApplyingENVDStep.ReportingYear:
                        {
                            var viewModel = this.GetViewModel<ApplyingENVDYearViewModel>();
                            _context.Year = viewModel.SelectedYear;
                            break;
                        }
                    case ApplyingENVDStep.TransitionParametrs:
                        {
                            var viewModel = this.GetViewModel<ApplyingParametrsENVDViewModel>();
                            _context.ApplyingParametrs = viewModel.Adapter.With(x => x.Item);
                            break;
                        }
                    case ApplyingENVDStep.Analysis:
                        {
                            var viewModel = this.GetViewModel<ApplyingENVDReportViewModel>();
                            // This repeats what the Analysis Next command already stored before
                            // changing Step.
                            _context.Result = viewModel.With(x => x.Adapter.Item);
                            break;
                        }
                }
            }
            #endregion
            #region Обновление контекста при движении назад
            else
            {
                // Backward moves replace the context with a trimmed copy. Returning to
                // ReportingYear keeps only company and year, dropping parameters and result;
                // returning to TransitionParametrs or Analysis drops only the result, so a
                // previous analysis is not carried into later pages.
                switch (toStep)
                {
                    case ApplyingENVDStep.ReportingYear:
                        {
                            _context = new ApplyingENVDWizardContext()
                            {
                                Company = _context.Company,
                                Year = _context.Year
                            };
                            break;
                        }
                    case ApplyingENVDStep.TransitionParametrs:
                        {
                            _context = new ApplyingENVDWizardContext
                            {
                                Company = _context.Company,
                                Year = _context.Year,
                                ApplyingParametrs = _context.ApplyingParametrs
                            };
                            break;
                        }
                    case ApplyingENVDStep.Analysis:
                        {
                            _context = new ApplyingENVDWizardContext
                            {
                                Company = _context.Company,
                                Year = _context.Year,
                                ApplyingParametrs = _context.ApplyingParametrs
                            };
                            break;
                        }
                    case ApplyingENVDStep.Calculation:
                        break;
                    case ApplyingENVDStep.Result:
                        break;
                }
            }
            #endregion
            #region Обновление страниц
            // Each page is navigated to before its view model is requested, because GetViewModel
            // searches the views currently in the region. Initialization is skipped when the
            // context lacks the data that page needs, for example Calculation and Result without
            // an analysis result.
            switch (toStep)
            {
                case ApplyingENVDStep.ReportingYear:
                    {
                        _regionManager.NavigateView<ApplyingENVDYearView>("an:ApplyingENVDStepRegion");
                        if (_context.Year.HasValue)
                            this.GetViewModel<ApplyingENVDYearViewModel>().ContextInit(
                                new ApplyingENVDYearContext(_context.Year.Value),
                                ErrorCallback);
                        break;
                    }
                case ApplyingENVDStep.TransitionParametrs:
                    {
                        _regionManager.NavigateView<ApplyingParametrsENVDView>("an:ApplyingENVDStepRegion");
                        // Saved parameters take priority, so returning to this page restores what
                        // was entered; otherwise the page starts from the company and the selected
                        // year.
                        if (_context.ApplyingParametrs != null)
                            this.GetViewModel<ApplyingParametrsENVDViewModel>().ContextInit(
                                new ApplyingParametrsENVDContext(_context.ApplyingParametrs), ErrorCallback);
                        else if (_context.Year.HasValue)
                            this.GetViewModel<ApplyingParametrsENVDViewModel>()
                                .ContextInit(
                                    new ApplyingParametrsENVDContext(
                                        _context.Company,
                                        _context.Year.Value),
                                    ErrorCallback);
                        break;
                    }
                case ApplyingENVDStep.Analysis:
                    {
                        _regionManager.NavigateView<ApplyingENVDReportView>("an:ApplyingENVDStepRegion");
                        if (_context.ApplyingParametrs == null)
                            break;
                        this.GetViewModel<ApplyingENVDReportViewModel>().ContextInit(
                            new ApplyingENVDReportContext(_context.ApplyingParametrs),
                                ErrorCallback);
                        break;
                    }
                case ApplyingENVDStep.Calculation:
                    {
                        _regionManager.NavigateView<ApplyingENVDCalculationView>("an:ApplyingENVDStepRegion");
                        if (_context.Result == null)
                            break;
                        this.GetViewModel<ApplyingENVDCalculationViewModel>().ContextInit(
                            new ApplyingENVDCalculationContext(_context.Result),
                            ErrorCallback);
                        break;
                    }
                case ApplyingENVDStep.Result:
                    {
                        _regionManager.NavigateView<ApplyingENVDResultView>("an:ApplyingENVDStepRegion");
                        if (_context.Result == null)
                            break;
                        this.GetViewModel<ApplyingENVDResultViewModel>().ContextInit(
                            new ApplyingENVDResultContext(_context.Company, _context.Result),
                            ErrorCallback);
                        break;
                    }
            }
            #endregion
        }
        #endregion

        #region GetViewModel

        /// <summary>
        /// Returns the view model of the first view in the step region that implements
        /// IView&lt;T&gt;, so it only finds pages that have been navigated to and are still held by
        /// that region.
        /// </summary>
        private T GetViewModel<T>() where T : class, IViewModel
        {
            return _regionManager.Regions["an:ApplyingENVDStepRegion"]
                    .Views
                    .OfType<IView<T>>()
                    .FirstOrDefault()
                    .With(x => x.ViewModel);
        }
        #endregion
    }
}
