/*
 * Drives the reporting-year, documents, parameters and result steps of a wizard inside one Prism
 * region. Assigning Step is the single entry point: it remembers the previous step, swaps the
 * region's view through UpdateViewStep, then rebuilds the Back, Next and Cancel commands for the
 * new step. On a forward move, UpdateViewStep first reads the outgoing step's view model into the
 * shared wizard context, then navigates to the incoming step and initialises it from that context;
 * a backward move skips the read. Step view models are found through the views in the region, and
 * an error reported by a step resets the wizard to the year step and shows a dialog.
 */
using System;
using System.Linq;
using System.Windows.Input;
using FinancialAnalysis.Module.Enums;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis;
using System.Windows.Threading;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Wizard host that switches one step view at a time in the
    /// "an:RiskAnalisysPribevioPrfWizardStepRegion" region and carries the collected answers forward in
    /// a shared context.
    /// </summary>
    public class PribevioPfrRiskAnalysisWizardViewModel : BaseViewModel, IRegionMemberLifetime, INavigationAware
    {
        private readonly IRegionManager _regionManager;
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;

        /// <summary>
        /// Rebuilt by UpdateCommands on every step change; null means that action has no command on
        /// the current step.
        /// </summary>
        private ICommand _nextCommand;
        private ICommand _backCommand;
        private ICommand _cancelCommand;

        /// <summary>
        /// Step before the latest change; UpdateViewStep compares it with the new step to tell
        /// forward moves from backward ones.
        /// </summary>
        private PribevioPfrRiskAnalysisStep _preStep;
        private PribevioPfrRiskAnalysisStep _step;
        /// <summary>
        /// Accumulates answers across steps. It is created once per wizard view model, so collected
        /// values survive moving back and forth between steps.
        /// </summary>
        private readonly PribevioPfrRiskAnalysisWizardContext _context;
        private readonly CompanyTreeViewContext _treeContext;

        public PribevioPfrRiskAnalysisWizardViewModel(ITaxAnalysisBuilderConfigurate taxBuilderConfigurate,
                                                  IRegionManager regionManager, IEventAggregator eventASggregator,
                                                  IUnityContainer container, CompanyTreeViewContext treeContext)
        {
            _regionManager = regionManager;
            _container = container;
            _eventAggregator = eventASggregator;
            _treeContext = treeContext;

            // Year starts as the current calendar year until the year step reports a choice.
            _context = new PribevioPfrRiskAnalysisWizardContext() { Company = treeContext.Company, Year = DateTime.Now.Year };

            ErrorDialog = new UserDialogRequest();
        }

        #region Public Properties
        /// <summary>
        ///   Процесс.
        /// </summary>
        public PribevioPfrRiskAnalysisStep Step
        {
            get { return _step; }
            private set
            {
                // Assigning the current step again does nothing: no view reload and no command
                // rebuild.
                if (_step == value)
                    return;
                // Must be captured before _step changes, because UpdateViewStep needs the old step
                // to decide whether to read its state.
                _preStep = _step;
                _step = value;
                RaisePropertyChanged(() => Step);

                // The view switch runs before the commands for the new step are created; if
                // UpdateViewStep throws, _step already holds the new value while the commands
                // remain those of the old step.
                UpdateViewStep(_preStep, _step);
                UpdateCommands(_step);
            }
        }
          
        /// <summary>
        ///   Команда перехода вперёд.
        /// </summary>
        public ICommand NextCommand { get { return _nextCommand; } private set { _nextCommand = value ?? null; RaisePropertyChanged(() => NextCommand); } }

        /// <summary>
        ///   Команда перехода назад.
        /// </summary>
        public ICommand BackCommand { get { return _backCommand; } private set { _backCommand = value ?? null; RaisePropertyChanged(() => BackCommand); } }

        /// <summary>
        ///   Команда отмены.
        /// </summary>
        public ICommand CancelCommand { get { return _cancelCommand; } private set { _cancelCommand = value ?? null; RaisePropertyChanged(() => CancelCommand); } }

        public UserDialogRequest ErrorDialog { get; private set; }
        #endregion

        #region Implementation of IRegionMemberLifetime

        /// <summary>
        /// False means the region does not keep this wizard view once it is deactivated, so each
        /// opening gets a new instance and a new context.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Implementation of INavigationAware

        /// <summary>
        ///   Проверить возможность навигации
        /// </summary>
        /// <param name="navigationContext"> Контекст навигации. </param>
        /// <returns> Признак готовности отобразить данные в регионе. </returns>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            //Подготовка к навигации отсутствует.
            return true;
        }

        /// <summary>
        /// Навигация из вида
        /// </summary>
        /// <param name="navigationContext"> Контекст навигации. </param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _regionManager.DeactivateRegion("an:RiskAnalisysPribevioPrfWizardStepRegion");
        }

        /// <summary>
        ///  Навигация в вид 
        /// </summary>
        /// <param name="navigationContext"> Контекст навигации. </param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Every arrival starts at the year step. Assigning Step here triggers the first view
            // navigation and command setup, but the setter skips both if Step already equals
            // ReportingYear.
            Step = PribevioPfrRiskAnalysisStep.ReportingYear;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Обновить Command-ы
        /// </summary>
        /// <param name="step">Новый Процесс</param>
        private void UpdateCommands(PribevioPfrRiskAnalysisStep step)
        {
            // Each listed case sets all three commands. There is no default case, so any other
            // step value leaves the previous commands in place.
            switch (step)
            {
                case PribevioPfrRiskAnalysisStep.ReportingYear:
                    {
                        // First step: only Next is available, leading to the document list.
                        BackCommand = null;

                        NextCommand = new DelegateCommand(() =>
                            Step = PribevioPfrRiskAnalysisStep.ReportingsDocuments);

                        CancelCommand = null;
                    }

                    break;

                case PribevioPfrRiskAnalysisStep.ReportingsDocuments:
                    {
                       BackCommand = new DelegateCommand(() =>
                            Step = PribevioPfrRiskAnalysisStep.ReportingYear);

                        NextCommand = new DelegateCommand(() =>
                            Step = PribevioPfrRiskAnalysisStep.TransitionParametrs);

                        // Cancel on the middle steps returns to the year step. Because that is a
                        // backward move, nothing is read, and the context keeps what was already
                        // collected.
                        CancelCommand = new DelegateCommand(() =>
                           Step = PribevioPfrRiskAnalysisStep.ReportingYear);
                    }
                    break;

                case PribevioPfrRiskAnalysisStep.TransitionParametrs:
                    {
                        BackCommand = new DelegateCommand(() =>
                            Step = PribevioPfrRiskAnalysisStep.ReportingsDocuments);

                        NextCommand = new DelegateCommand(() =>
                            Step = PribevioPfrRiskAnalysisStep.Result);

                        CancelCommand = new DelegateCommand(() =>
                          Step = PribevioPfrRiskAnalysisStep.ReportingYear);
                    }
                    break;

                case PribevioPfrRiskAnalysisStep.Result:
                    {
                        // Result is the last step: only Cancel remains, which restarts at the year
                        // step.
                        BackCommand = null;
                        NextCommand = null;

                        CancelCommand = new DelegateCommand(() =>
                          Step = PribevioPfrRiskAnalysisStep.ReportingYear);
                    }
                    break;
            }
        }

        /// <summary>
        /// The reset and the dialog are queued on the UI dispatcher, so the callback can be invoked
        /// from any thread. Resetting Step first navigates back to the year view, and then the
        /// message is shown.
        /// </summary>
        private void ErrorCallback(Exception error)
        {
            UIThreadDispatcher.Instance.BeginInvoke(
                                                    DispatcherPriority.Normal,
                                                    new Action(() =>
                                                                   {
                                                                       Step = PribevioPfrRiskAnalysisStep.ReportingYear;
                                                                       ErrorDialog.Raise(error.Message);
                                                                   }));
        }

        private void UpdateViewStep(PribevioPfrRiskAnalysisStep fromStep, PribevioPfrRiskAnalysisStep toStep)
        {
            //Навигация вперёд (при навигации назад контекст не собираем)
            if (toStep > fromStep)
            {
                //Считываем состояние
                switch (fromStep)
                {
                    case PribevioPfrRiskAnalysisStep.ReportingYear:
                        {
                            // The outgoing view is still in the region at this point, because
                            // navigation to the next view happens only in the second switch below.
                            var vm = GetViewModel<PribevioPfrRiskAnalysisReportingYearViewModel>();
                            _context.Year = vm.SelectedYear;
                        }
                        break;
                    case PribevioPfrRiskAnalysisStep.ReportingsDocuments:
                        {
                            var vm = GetViewModel<PribevioPfrRiskAnalysisDocumentListViewModel>();

                            // In auto mode the whole PfrDocuments list is taken; otherwise only
                            // the user's selection in ResultPfrSelectedDocEx is used. The Pribevio
                            // documents below follow the same rule.
                            _context.PfrDocs = vm.IsAutoModePfr
                                                   ? vm.PfrDocuments.With(x => x.Select(d => d.DocumentExchange))
                                                   : vm.ResultPfrSelectedDocEx.With(x => x.Select(d => d.DocumentExchange));

                            _context.PribevioDocs = vm.IsAutoModePribevio
                                                   ? vm.PribevioDocuments.With(x => x.Select(d => d.Document))
                                                   : vm.ResultPribevioSelectedDoc.With(x => x.Select(d => d.Document));

                            //Документы из прошлого года
                            _context.PribevioDocsFromPreviousYear = vm.ResultPribevioDocFromPreviousYear;
                        }
                        break;
                    case PribevioPfrRiskAnalysisStep.TransitionParametrs:
                        {
                            // Takes Item from the current adapter, so TransitionParametrs refers
                            // to the same object whose flags the user edited.
                            var vm = GetViewModel<PribevioPfrRiskAnalysisParametersViewModel>();

                            //Дополнительные сведения
                            _context.TransitionParametrs = vm.Adapter.With(x => x.Item);
                        }
                        break;
                }
            }

            // Runs for both directions: navigate the region to the step's view, then fetch that
            // view's model and hand it a newly built context derived from _context.
            switch (toStep)
            {
                    //Выбор  года
                case PribevioPfrRiskAnalysisStep.ReportingYear:
                    {
                        _regionManager.NavigateView<PribevioPfrRiskAnalysisReportingYearView>(
                                                                            "an:RiskAnalisysPribevioPrfWizardStepRegion");

                        // GetViewModel has to come after NavigateView so it finds the new view.
                        // Going back to the year step re-seeds it with the year already stored in
                        // _context.
                        GetViewModel<PribevioPfrRiskAnalysisReportingYearViewModel>().ContextInit(
                                                    new PribevioPfrRiskAnalysisReportingYearContext(_context.Year), ErrorCallback);
                    }
                    break;
                case PribevioPfrRiskAnalysisStep.ReportingsDocuments:
                    {

                        _regionManager.NavigateView<PribevioPfrRiskAnalysisDocumentListView>(
                                                                            "an:RiskAnalisysPribevioPrfWizardStepRegion");

                        // Only company and year are passed, so document selections already stored
                        // in _context are not handed back to this step.
                        GetViewModel<PribevioPfrRiskAnalysisDocumentListViewModel>().ContextInit(
                                                    new PribevioPfrRiskAnalysisDocumentListContext(_context.Company, _context.Year), ErrorCallback);
                    }
                    break;
                case PribevioPfrRiskAnalysisStep.TransitionParametrs:
                    {
                        _regionManager.NavigateView<PribevioPfrRiskAnalysisParametersView>(
                                                   "an:RiskAnalisysPribevioPrfWizardStepRegion");

                        // The parameters step gets a new adapter on every entry. Going back from
                        // Result and forward again therefore starts from a fresh
                        // ДополнительныеСведения rather than from the stored TransitionParametrs.
                        GetViewModel<PribevioPfrRiskAnalysisParametersViewModel>().ContextInit(
                                                       new PribevioPfrRiskAnalysisParametersContext(_context.Company, _context.Year), ErrorCallback);
                    }
                    break;

                case PribevioPfrRiskAnalysisStep.Result:
                    {
                        _regionManager.NavigateView<ResultPribevioPfrAnalysisStepView>(
                           "an:RiskAnalisysPribevioPrfWizardStepRegion");

                        // Result receives everything gathered: company, year, both document sets,
                        // the extra parameters and the previous-year documents.
                        GetViewModel<ResultPribevioPfrAnalysisStepViewModel>().ContextInit(new ResultPribevioPfrAnalysisStepContext(
                            _context.Company, _context.Year, _context.PfrDocs,
                            _context.PribevioDocs, _context.TransitionParametrs, _context.PribevioDocsFromPreviousYear), ErrorCallback);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the view model of the first view in the step region that implements
        /// IView&lt;T&gt;. FirstOrDefault gives null when the region holds no matching view.
        /// </summary>
        private T GetViewModel<T>() where T : class, IViewModel
        {
            return _regionManager.Regions["an:RiskAnalisysPribevioPrfWizardStepRegion"].Views.OfType<IView<T>>().FirstOrDefault().With(x => x.ViewModel);
        }

        #endregion
    }
}
