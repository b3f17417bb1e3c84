/*
 * Drives the USN transition wizard through the steps ReportingYear, TransitionParametrs, Analysis
 * and Result, each shown as a view in the region an:TransitionToUSNStepRegion. Assigning Step is
 * the only way the wizard moves: it rebuilds the Back, Next and Cancel commands for the new step
 * and then calls UpdateViewStep. A forward move first copies the leaving step's output from its
 * view model into the shared TransitionToUSNWizardContext, then navigates and hands that context
 * to the next view model's ContextInit. A backward move trims the context to what the target step
 * needs. Errors reported through ErrorCallback send the wizard back to the year step and raise
 * ErrorDialog.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using FinancialAnalysis.LogicLayer.Entities;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.LogicLayer.USN;
using LANBEREL.Utility.MVVM;
using LANBEREL.Repository.Entities;
using System.Linq.Expressions;
using LANBEREL.Infrastructure.DAL.Entities;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Utility.WPF;
using System.Windows.Threading;
using LANBEREL.Repository.Enums;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Utility;
using LANBEREL.Utility.Interactions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using System;
using System.Linq;
using FinancialAnalysis.Module.Enums;
using Microsoft.Practices.Unity;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using System.Windows.Input;

namespace FinancialAnalysis.Module.Views
{
    #region Контексты для представлений
    /// <summary>
    /// Two forms exist: company and year for a first visit to the parameters step, or stored
    /// parameters when returning to it. The properties not set by the chosen constructor stay at
    /// their defaults.
    /// </summary>
    public class TransitionParametrsUSNContext
    {
        public TransitionParametrsUSNContext(ICompany company, int year)
        {
            Company = company;
            Year = year;
        }

        public TransitionParametrsUSNContext(ИПоказателиПереходаНаУСН transitionParametrs)
        {
            TransitionParametrs = transitionParametrs;
        }

        public ICompany Company { get; private set; }
        public int Year { get; private set; }
        public ИПоказателиПереходаНаУСН TransitionParametrs { get; private set; }
    }
    #endregion

    #region Контекст для мастера
    /// <summary>
    /// Shared state built up across steps. Each property is filled when one step is left forward
    /// and read when a later step is entered.
    /// </summary>
    public class TransitionToUSNWizardContext
    {
        public ICompany Company { get; set; }
        public int? Year { get; set; }
        public ИПоказателиПереходаНаУСН TransitionParametrs { get; set; }
        public ИВозможностьПереходаНаУСН Result { get; set; }
    }
    #endregion

    public class TransitionToUSNWizardViewModel : BaseViewModel, IRegionMemberLifetime, INavigationAware
    {
        #region Fields
        private IRegionManager _regionManager;
        private IUnityContainer _container;
        private IEventAggregator _eventAggregator;

        private ICommand _nextCommand;
        private ICommand _backCommand;
        private ICommand _cancelCommand;

        /// <summary>
        /// Holds the step before the latest change. It is used only to tell UpdateViewStep where
        /// the wizard came from.
        /// </summary>
        private TransitionToUSNStep _preStep;
        private TransitionToUSNStep _step;

        private TransitionToUSNWizardContext _context;
        private CompanyTreeViewContext _treeContext;
        #endregion

        public TransitionToUSNWizardViewModel(
            ITaxAnalysisBuilderConfigurate taxBuilderConfigurate,
            IRegionManager regionManager,
            IEventAggregator eventASggregator,
            IUnityContainer container,
            CompanyTreeViewContext treeContext
        )
        {
            this._regionManager = regionManager;
            this._container = container;
            this._eventAggregator = eventASggregator;
            this._treeContext = treeContext;

            // Seeded with the tree's selected company and the current calendar year, so the first
            // visit to the year step starts from that year.
            this._context = new TransitionToUSNWizardContext
            {
                Company = _treeContext.Company,
                Year = DateTime.Now.Year
            };

            this.ErrorDialog = new UserDialogRequest();
        }


        #region Properties
        public TransitionToUSNStep Step
        {
            get
            {
                return _step;
            }
            private set
            {
                // Assigning the current step again does nothing: commands are not rebuilt and no
                // navigation happens.
                if (_step == value)
                {
                    return;
                }
                _preStep = _step;
                _step = value;
                RaisePropertyChanged(() => this.Step);
                UpdateCommands(_step);
                // Commands are rebuilt before the views change. UpdateViewStep reads the old
                // step's view model before it navigates away from it.
                UpdateViewStep(_preStep, _step);
            }
        }

        public ICommand NextCommand
        {
            get { return _nextCommand; }
            private set
            {
                _nextCommand = value ?? null;
                RaisePropertyChanged(() => this.NextCommand);
            }
        }

        public ICommand BackCommand
        {
            get { return _backCommand; }
            private set
            {
                _backCommand = value ?? null;
                RaisePropertyChanged(() => this.BackCommand);
            }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
            private set
            {
                _cancelCommand = value ?? null;
                RaisePropertyChanged(() => this.CancelCommand);
            }
        }

        public UserDialogRequest ErrorDialog { get; private set; }
        #endregion


        #region IRegionMemberLifetime Members

        public bool KeepAlive
        {
            get { return false; }
        }

        #endregion

        #region INavigationAware Members

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Deactivates the active step view when the wizard itself is left.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _regionManager.DeactivateRegion("an:TransitionToUSNStepRegion");
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Each arrival at the wizard starts at the year step.
            Step = TransitionToUSNStep.ReportingYear;
        }
        #endregion

        #region Методы
        /// <summary>
        /// A null command leaves that button without an action. The year step has only Next, and
        /// the result step has only Cancel. Cancel on every step that has one returns to
        /// ReportingYear, and through UpdateViewStep that drops everything but Company and Year
        /// from the context.
        /// </summary>
        private void UpdateCommands(TransitionToUSNStep step)
        {
            switch (step)
            {
                case TransitionToUSNStep.ReportingYear:
                   {
                        BackCommand = null;
                       
                       NextCommand = new DelegateCommand(() =>
                               {
                                   Step = TransitionToUSNStep.TransitionParametrs;
                               });
                        CancelCommand = null;
                        break;
                   }

                case TransitionToUSNStep.TransitionParametrs:
                    {
                        BackCommand = new DelegateCommand(()=>{ Step = TransitionToUSNStep.ReportingYear;});
                        NextCommand = new DelegateCommand(() =>{ Step = TransitionToUSNStep.Analysis; });
                        CancelCommand = new DelegateCommand(() => { Step = TransitionToUSNStep.ReportingYear; });
                        break;
                    }

                case TransitionToUSNStep.Analysis:
                    {
                        BackCommand = new DelegateCommand(() => { Step = TransitionToUSNStep.TransitionParametrs; });
                        NextCommand = new DelegateCommand(() => { Step = TransitionToUSNStep.Result; });
                        CancelCommand = new DelegateCommand(() => { Step = TransitionToUSNStep.ReportingYear; });
                        break;
                    }

                case TransitionToUSNStep.Result:
                    {
                        BackCommand = null;
                        NextCommand = null;
                        CancelCommand = new DelegateCommand(() => { Step = TransitionToUSNStep.ReportingYear; });
                        break;
                    }
            }
        }
        /// <summary>
        /// Step view models call this, and the analysis step calls it from its worker task. The
        /// step change and the dialog are therefore posted to the UI dispatcher. Moving to
        /// ReportingYear also discards the later context data.
        /// </summary>
        private void ErrorCallback(Exception error)
        {
            UIThreadDispatcher.Instance.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                Step = TransitionToUSNStep.ReportingYear;
                ErrorDialog.Raise(error.Message);
            }));
        }


        /// <summary>
        /// toStep &gt; fromStep compares the enum's underlying values, so this logic relies on
        /// TransitionToUSNStep being declared in wizard order.
        /// </summary>
        private void UpdateViewStep(TransitionToUSNStep fromStep, TransitionToUSNStep toStep)
        {
            if (toStep > fromStep)
            {
                // The old step's output must be read here, before NavigateView below changes the
                // region, because GetViewModel looks up the view currently in the region.
                switch (fromStep)
                {
                    case TransitionToUSNStep.ReportingYear:
                        {
                            var viewModel = this.GetViewModel<TransitionToUSNYearViewModel>();
                            _context.Year = viewModel.SelectedYear;
                            break;
                        }
                    case TransitionToUSNStep.TransitionParametrs:
                        {
                            var viewModel = this.GetViewModel<TransitionParametrsUSNViewModel>();
                            // If this leaves TransitionParametrs null, the Analysis case below
                            // skips ContextInit.
                            _context.TransitionParametrs = viewModel.Adapter.With(x=>x.Item);
                            break;
                        }
                    case TransitionToUSNStep.Analysis:
                        {
                            var viewModel = this.GetViewModel<TransitionToUSNReportViewModel>();
                            // The analysis result is posted asynchronously. If Result is still
                            // null here, the Result case below skips ContextInit.
                            _context.Result = viewModel.With(x => x.Adapter.Item);
                            break;
                        }

                }
            }
            else
            {
                // Backward moves keep only what the target step and the earlier steps produced.
                // Example: Cancel from Result to ReportingYear keeps Company and Year and drops
                // TransitionParametrs and Result. Back from Analysis to TransitionParametrs keeps
                // the parameters, so that view is refilled with them.
                switch(toStep)
                {
                    case TransitionToUSNStep.ReportingYear:
                        {
                            _context = new TransitionToUSNWizardContext() { Company = _context.Company, Year = _context.Year };
                            break;
                        }
                    case TransitionToUSNStep.TransitionParametrs:
                        {
                            _context = new TransitionToUSNWizardContext() { Company = _context.Company, Year = _context.Year, TransitionParametrs = _context.TransitionParametrs };
                            break;
                        }    
                    case TransitionToUSNStep.Analysis:
                        {
                            _context = new TransitionToUSNWizardContext() { Company = _context.Company, Year = _context.Year, TransitionParametrs = _context.TransitionParametrs };
                            break;
                        }    
                    case TransitionToUSNStep.Result:
                        {
                            var viewModel = this.GetViewModel<TransitionToUSNResultViewModel>();
                            break;
                        }   
                }
            }

            switch (toStep)
            {
                case TransitionToUSNStep.ReportingYear:
                    {
                        _regionManager.NavigateView<TransitionToUSNYearView>("an:TransitionToUSNStepRegion");

                        // Year is set in the constructor, so the first visit receives the current
                        // year and later visits receive the year chosen before.
                        if (_context.Year.HasValue)
                        {
                            this.GetViewModel<TransitionToUSNYearViewModel>().ContextInit(
                                new TransitionToUSNYearContext(_context.Year.Value),
                                ErrorCallback);
                        }

                        break;
                    }
                case TransitionToUSNStep.TransitionParametrs:
                    {
                        _regionManager.NavigateView<TransitionParametrsUSNView>("an:TransitionToUSNStepRegion");

                        // Stored parameters take priority. After Back from Analysis the view is
                        // refilled with what was entered instead of starting again from company
                        // and year.
                        if (_context.TransitionParametrs != null)
                        {
                            this.GetViewModel<TransitionParametrsUSNViewModel>().ContextInit(
                                new TransitionParametrsUSNContext(_context.TransitionParametrs),
                                ErrorCallback);
                        }
                        else if (_context.Year.HasValue)
                        {
                            this.GetViewModel<TransitionParametrsUSNViewModel>().ContextInit(
                                new TransitionParametrsUSNContext(_context.Company, _context.Year.Value),
                                ErrorCallback);
                        }
                        break;
                    }
                case TransitionToUSNStep.Analysis:
                    {

                        _regionManager.NavigateView<TransitionToUSNReportView>("an:TransitionToUSNStepRegion");

                        if (_context.TransitionParametrs != null)
                        {
                            this.GetViewModel<TransitionToUSNReportViewModel>().ContextInit(
                                new TransitionToUSNReportContext(_context.TransitionParametrs),
                                ErrorCallback);
                        }
                        break;
                    }
                case TransitionToUSNStep.Result:
                    {
                        _regionManager.NavigateView<TransitionToUSNResultView>("an:TransitionToUSNStepRegion");
                        
                        if (_context.Result != null)
                        {
                            this.GetViewModel<TransitionToUSNResultViewModel>().ContextInit(
                                new TransitionToUSNResultContext(_context.Company, _context.Result),
                                ErrorCallback);
                        }
                        break;
                    }
            }
            
        }

        private T GetViewModel<T>() where T : class, IViewModel
        {
            // Takes the first view in the step region that implements IView<T> and returns its
            // ViewModel. It is used both to read a step's output and to call ContextInit right
            // after NavigateView.
            return _regionManager.Regions["an:TransitionToUSNStepRegion"].Views.OfType<IView<T>>().FirstOrDefault().With(x => x.ViewModel);
        }
        #endregion
    }
}
