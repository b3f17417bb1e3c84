/*
 * Runs the wizard that builds a tax analysis document for the company selected in the tree. On
 * navigation it creates a TaxAnalysisWizardContext from a builder configured for that company and
 * passes it this class's OnNext, OnBack, OnCancel and OnException as callbacks, so the context's
 * commands call back here. Steps run Main, Zendatra, Pfr, Pribevio, Report. The middle three are
 * shown only if the module list read at wizard creation contains Tax, Pfr or Pribevio
 * respectively. The step methods change _currentStep, then OnNext and OnBack raise CurrentStep and
 * show the matching view in the wizard region.
 */
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.Module.Enums;
using FinancialAnalysis.Module.Views.TaxAnalysis.Wizard;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Utility.Interactions;
using System.Linq;
using System.Windows.Input;

namespace FinancialAnalysis.Module.Views
{
    /// <summary>
    /// Реализует VM мастера создания документа налогового анализа.
    /// </summary>
    internal class TaxAnalysisWizardViewModel : BaseViewModel, ITaxAnalysisWizardViewModel, INavigationAware, IRegionMemberLifetime
    {
        /// <summary>
        /// Backing field for CurrentStep. GetNextStep and GetPreviosStep write it directly and
        /// bypass the setter, so no change notification is raised until OnNext or OnBack raises it.
        /// </summary>
        private TaxAnalysisStep _currentStep;
        /// <summary>
        /// Built by CreateWizard and null until the first wizard run, which is why OnNavigatedTo
        /// starts a run only while it is null. The command properties read from it.
        /// </summary>
        private TaxAnalysisWizardContext _context;
        private IReportingQueryUpdatersSet _moduleService;
        /// <summary>
        /// Modules reported as available when the wizard was created. The step methods check it to
        /// decide which steps to skip, and it is read again only when CreateWizard runs.
        /// </summary>
        private List<ModuleType> _avaibleModules;
        private ITaxAnalysisBuilderConfigurate _taxBuilderConfigurate;
        private IRegionManager _regionManager;
        private IUnityContainer _container;
        private IEventAggregator _eventASggregator;
        private CompanyTreeViewContext _treeContext;
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="moduleAvaible">Сервис сбора информации о доступных модулях.</param>
        public TaxAnalysisWizardViewModel(IReportingQueryUpdatersSet moduleAvaible
            , ITaxAnalysisBuilderConfigurate taxBuilderConfigurate
            , IRegionManager regionManager
            , IEventAggregator eventASggregator
            , IUnityContainer container
            , CompanyTreeViewContext treeContext)
        {
            _moduleService = moduleAvaible;
            _taxBuilderConfigurate = taxBuilderConfigurate;
            _regionManager = regionManager;
            _container = container;
            _eventASggregator = eventASggregator;
            _treeContext = treeContext;
            // Raised by OnException with the exception's message.
            ErrorDialog = new UserDialogRequest();
        }

        /// <summary>
        /// Текущий шаг.
        /// </summary>
        public TaxAnalysisStep CurrentStep
        {
            get
            {
                return _currentStep;
            }
            private set
            {
                _currentStep = value;
                RaisePropertyChanged(() => CurrentStep);
            }
        }
        /// <summary>
        /// Команда перехода на следующий шаг.
        /// </summary>
        public ICommand NextCommand
        {
            get
            {
                // Forwarded from the current context. CreateWizard raises change notifications for
                // all three commands after replacing the context, so bindings re-read them.
                return _context.With(e => e.NextCommand);
            }
        }
        /// <summary>
        /// Команда перехода на предыдущий шаг.
        /// </summary>
        public ICommand BackCommand
        {
            get
            {
                return _context.With(e => e.BackCommand);
            }
        }
        /// <summary>
        /// Команда отмены выполнения мастера.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return _context.With(e => e.CancelCommand);
            }
        }
        public UserDialogRequest ErrorDialog { get; private set; }
        /// <summary>
        /// True, so Prism keeps this view in its region when it is deactivated rather than removing
        /// it.
        /// </summary>
        public bool KeepAlive 
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Признак того, что навигация на модуль доступна.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always true, so Prism reuses this instance for every navigation request to this view
            // instead of creating a new one.
            return true;
        }

        /// <summary>
        /// Позволяет выполнить дополнительные действия перед подтверждением перехода на этот модуль.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Releases the wizard context when the view is left.
            if (_context.IsNotNull())
            {
                _context.Dispose();
            }
        }
        /// <summary>
        /// Срабатывает по завершению навигации на страницу модуля.
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A wizard is started only on the first arrival; later arrivals keep the existing
            // context and current step.
            if (_context.IsNull())
            {
                RunWizard();
            }
        }

        private void RunWizard()
        {
            // Without a selected company nothing is created or shown, and the commands stay bound
            // to any earlier context.
            if (_treeContext.Company.IsNotNull())
            {
                CreateWizard();
                // The wizard always opens on the main step view, matching the MainStep set in
                // CreateWizard.
                _regionManager.NavigateView<MainTaxAnalysisStepView>("an:TaxWizardRegion");
            }
        }

        private void CreateWizard()
        {
            if (_context.IsNotNull())
            {
                // An existing context is dropped before a new one is built. This happens only when
                // OnCancel restarts the wizard.
                ClearContext();
            }
            CurrentStep = TaxAnalysisStep.MainStep;
            // Module availability is fetched with a default query parameter and stored, so step
            // skipping stays fixed for this wizard run.
            _avaibleModules = _moduleService.Update(new ReportingInformationQueryParam()).ForModules;
            var taxBuilder = _taxBuilderConfigurate.Configurate(_treeContext.Company);
            // The context starts at MainStep and calls back into this class for Next, Back, Cancel
            // and errors. OnNext and OnBack return the step they moved to.
            _context = new TaxAnalysisWizardContext(TaxAnalysisStep.MainStep
                , taxBuilder
                , OnNext
                , OnBack
                , OnCancel
                , OnException);
            _context.Company = _treeContext.Company;
            RaisePropertyChanged(() => NextCommand);
            RaisePropertyChanged(() => BackCommand);
            RaisePropertyChanged(() => CancelCommand);
            // Registered as IContextProvider, replacing any instance registered earlier, so later
            // resolves of IContextProvider return this run's context.
            _container.RegisterInstance<IContextProvider>(_context);
        }

        private void OnException(Exception er)
        {
            // Only the message is shown; the exception itself is not kept.
            ErrorDialog.Raise(er.Message);
        }

        private void ClearContext()
        {
            _context = null;
        }

        private void OnCancel()
        {
            // Cancel restarts the wizard: a fresh context is built for the current company and the
            // main step view is shown. If no company is selected, nothing happens.
            RunWizard();
        }

        private TaxAnalysisStep OnBack()
        {
            var step = GetPreviosStep();
            RaisePropertyChanged(() => CurrentStep);
            // Shows the view for the step just set. When GetPreviosStep skipped a step through a
            // nested OnBack, that nested call has already navigated once to the same final step.
            NavigateStep();
            return step;
        }

        /// <summary>
        /// Steps back once. If the module for the step just entered is unavailable, OnBack runs
        /// again. For example, from ReportStep with no Pribevio module, the wizard moves on to PfrStep.
        /// Throws on MainStep because there is nothing before it.
        /// </summary>
        private TaxAnalysisStep GetPreviosStep()
        {
            switch (_currentStep)
            {
                case TaxAnalysisStep.ZendatraStep:
                    // Going back to the main step needs no module check, because MainStep is
                    // always shown.
                    _currentStep = TaxAnalysisStep.MainStep;
                    return _currentStep;
                case TaxAnalysisStep.PfrStep:
                    _currentStep = TaxAnalysisStep.ZendatraStep;
                    // ZendatraStep is tied to the Tax module here and in GetNextStep.
                    if (_avaibleModules.Contains(ModuleType.Tax))
                    {
                        return _currentStep;
                    }
                    else
                    {
                        // Skipping backwards goes through OnBack, and the outer call returns the
                        // step found by the nested one. From ReportStep with only Tax available,
                        // the nested calls pass Pribevio and Pfr and stop at ZendatraStep; with no
                        // modules at all they reach MainStep.
                        return OnBack();
                    }
                case TaxAnalysisStep.PribevioStep:
                    _currentStep = TaxAnalysisStep.PfrStep;
                    if (_avaibleModules.Contains(ModuleType.Pfr))
                    {
                        return _currentStep;
                    }
                    else
                    {
                        return OnBack();
                    }
                case TaxAnalysisStep.ReportStep:
                    _currentStep = TaxAnalysisStep.PribevioStep;
                    if (_avaibleModules.Contains(ModuleType.Pribevio))
                    {
                        return _currentStep;
                    }
                    else
                    {
                        return OnBack();
                    }
                case TaxAnalysisStep.MainStep:
                default:
                    throw new Exception("Unknown step");
            }
        }

        private TaxAnalysisStep OnNext()
        {
            var step = GetNextStep();
            RaisePropertyChanged(() => CurrentStep);
            NavigateStep();
            return step;
        }

        /// <summary>
        /// Steps forward, skipping ZendatraStep, PfrStep and PribevioStep when their module is missing. For
        /// example, with only Pfr available, MainStep goes to PfrStep. ReportStep is always reached
        /// last. Calling this on ReportStep throws.
        /// </summary>
        private TaxAnalysisStep GetNextStep()
        {
            switch (_currentStep)
            {
                case TaxAnalysisStep.MainStep:
                    _currentStep = TaxAnalysisStep.ZendatraStep;
                    if (_avaibleModules.Contains(ModuleType.Tax))
                    {
                        return _currentStep;
                    }
                    else
                    {
                        // The recursion reruns the switch from the step just set, which is how
                        // several missing modules in a row are skipped. With no modules available,
                        // MainStep runs through Zendatra, Pfr and Pribevio to ReportStep.
                        return GetNextStep();
                    }
                case TaxAnalysisStep.ZendatraStep:
                    _currentStep = TaxAnalysisStep.PfrStep;
                    if (_avaibleModules.Contains(ModuleType.Pfr))
                    {
                        return _currentStep;
                    }
                    else
                    {
                        return GetNextStep();
                    }
                case TaxAnalysisStep.PfrStep:
                    _currentStep = TaxAnalysisStep.PribevioStep;
                    if (_avaibleModules.Contains(ModuleType.Pribevio))
                    {
                        return _currentStep;
                    }
                    else
                    {
                        return GetNextStep();
                    }
                case TaxAnalysisStep.PribevioStep:
                    _currentStep = TaxAnalysisStep.ReportStep;
                    return _currentStep;
                case TaxAnalysisStep.ReportStep:
                default:
                    throw new Exception("Unknown step");
            }
        }

        private void NavigateStep()
        {
            // Maps each step to its view in the wizard region. A value outside the five cases
            // leaves the current view unchanged.
            switch (_currentStep)
            {
                case TaxAnalysisStep.MainStep:
                    _regionManager.NavigateView<MainTaxAnalysisStepView>("an:TaxWizardRegion");
                    break;
                case TaxAnalysisStep.ZendatraStep:
                    _regionManager.NavigateView<ZendatraTaxAnalysisStepView>("an:TaxWizardRegion");
                    break;
                case TaxAnalysisStep.PfrStep:
                    _regionManager.NavigateView<PfrTaxAnalysisStepView>("an:TaxWizardRegion");
                    break;
                case TaxAnalysisStep.PribevioStep:
                    _regionManager.NavigateView<PribevioTaxAnalysisStepView>("an:TaxWizardRegion");
                    break;
                case TaxAnalysisStep.ReportStep:
                    _regionManager.NavigateView<ResultTaxAnalysisStepView>("an:TaxWizardRegion");
                    break;
            }
        }
    }
}
