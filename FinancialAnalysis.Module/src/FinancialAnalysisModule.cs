/*
 * Sets up the financial and tax analysis feature as a Prism module built on a Unity container, and
 * only when the boolean setting "UI:AnalysisPage.IsShowPage" is true. InnerInitialize fills the
 * container with services, singletons built from embedded spreadsheet resources, views and view
 * models, then subscribes event handlers resolved from that container. AfterLoad runs later. It
 * places the main view into a region and gives the tax importer its single-document and group
 * import activities. AfterLoad resolves the importer singleton registered during initialization,
 * so it depends on InnerInitialize having run first.
 */
using System;
using FinancialAnalysis.LogicLayer.CreditStanding.Calculation;
using FinancialAnalysis.LogicLayer.ENVD;
using FinancialAnalysis.LogicLayer.FinancialStability;
using FinancialAnalysis.LogicLayer.USN;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using FinancialAnalysis.LogicLayer.ZendatraRiskAnalysis;
using FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis;
using FinancialAnalysis.Module.EventHandlers;
using FinancialAnalysis.Module.Factories;
using FinancialAnalysis.Module.Views;
using FinancialAnalysis.LogicLayer.Chart;
using FinancialAnalysis.LogicLayer.Shared;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Utility.WPF;
using System.Windows.Threading;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.Activities;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tax.Module.Views;

namespace FinancialAnalysis.Module
{
    /// <summary>
    /// The region manager, event aggregator and logger come from the constructor, while the
    /// container goes to the base class and every registration below goes through the inherited
    /// _container.
    /// </summary>
    public class FinancialAnalysisModule : BusinessModule
    {
        public const string CAPTION = "Фин. анализ";
        IRegionManager _regionmanager = null;
        IEventAggregator _eventAggregator;
        ILoggerFacade _logger = null;

        /// <summary>
        /// Only stores the dependencies. All container and event work waits until InnerInitialize.
        /// </summary>
        public FinancialAnalysisModule(IUnityContainer container, IRegionManager regionmanager, IEventAggregator eventAggregator, ILoggerFacade logger)
            : base(container)
        {
            _logger = logger;
            _regionmanager = regionmanager;
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Resolves the settings service on every call and returns the boolean stored under
        /// "UI:AnalysisPage.IsShowPage".
        /// </summary>
        protected override bool CanRunModule()
        {
            return _container.Resolve<IApplicationSettingsService>().GetSetting<bool>("UI:AnalysisPage.IsShowPage");
        }

        /// <summary>
        /// Registration happens before event handling because ConfigureEventHandling resolves its
        /// handler objects from the container.
        /// </summary>
        protected override void InnerInitialize()
        {
            _logger.Log("Загрузка модуля финансового анализа...", Category.Info, Priority.Medium);
            _logger.Log("Конфигурирование контейнера...", Category.Info, Priority.Medium);
            ConfigureContainer();

            _logger.Log("Конфигурирование представлений...", Category.Info, Priority.Medium);
            RegisterViews();

            _logger.Log("Конфигурирование обработчиков событий...", Category.Info, Priority.Medium);
            ConfigureEventHandling();
           
        }

        protected override void AfterLoad()
        {
            // Gives the region a factory rather than an instance, so the main view is resolved
            // from the container when Prism fills the region.
            _regionmanager.RegisterViewWithRegion("inf:AnalisysPageRegion", () => _container.Resolve<FinancialAnalisysMainView>());

            // This is the ContainerControlledLifetimeManager singleton registered in
            // ConfigurateTaxAnalysis, so every resolve returns the same importer.
            var importer = _container.Resolve<ITaxAnalyzeImporter>();
            // The single-document import activity is created once, here, and handed over as a
            // ready object.
            importer.RegCanImportActivity(_container.Resolve<ITaxActivitiesSet>().GetCanDocImportActivity());
            // Group import is registered as a factory over a progress report. Each call builds a
            // new activity whose view factory captures that progress report.
            importer.RegCanImportGroupActivity(progressReport =>
                _container.Resolve<ITaxActivitiesSet>().GetCanDocsGroupImportActivity((docPathes, chooseCompanyFunc) =>
                    {
                        // v is filled inside the dispatched delegate. Returning it relies on
                        // Invoke finishing that delegate before it returns; otherwise null would
                        // come back.
                        DocumentsExpressImportView v = null;
                        // The WPF view and its view model are created on the UI thread, whatever
                        // thread asks for the group import.
                        UIThreadDispatcher.Instance.Invoke(() =>
                        {
                            v = _container.Resolve<DocumentsExpressImportView>();
                            v.ViewModel.SetDocumentGroupImportParams(docPathes, chooseCompanyFunc, progressReport);
                        }, DispatcherPriority.Normal);

                        return v;
                    })
            );
        }

        private void ConfigureEventHandling()
        {
            // Each handler is resolved once at subscription time, and that one object receives
            // every later publication of its event.
            _eventAggregator.GetEvent<MainPageChangedEvent>()
                .Subscribe(_container.Resolve<HandleMainPageChangedEventHandler>());
            _eventAggregator.GetEvent<UpdateActivityReqeustEvent>().Subscribe(_container.Resolve<UpdateActivityReqeustEventHandler>());
        }

        private void RegisterViews()
        {
            // The registrations are grouped by feature: financial analysis pages, transition to
            // USN, Pribevio/Pfr risk analysis, ENVD applicability, risk analysis, and the tax
            // analysis wizard with its steps.
            _container.RegisterView<CompaniesTreeView>();
            _container.RegisterView<FinancialStabilityView>();
            _container.RegisterView<WelcomView>();
            _container.RegisterView<AnalysisWizardView>();
            _container.RegisterView<AnalysisQueryView >();
            _container.RegisterView<CreditStandingView>();
            _container.RegisterView<ExtendedReportView >();
            _container.RegisterView<ValuationOfNetAssetsView >();
            _container.RegisterView<BusinessActivityView >();
            _container.RegisterView<RentabilityAnalysisView >();
            _container.RegisterView<LiquidityBalanceView>();
            _container.RegisterView<SolvencyView >();
            _container.RegisterView<FinancialSoundnessView >();
            _container.RegisterView<FinancialResultsView >();
            _container.RegisterView<DynamicFactorsView>();
            _container.RegisterView<MarketStabilityView >();

            _container.RegisterView<TaxAnalysisPartsView>();
            _container.RegisterView<TransitionToUSNYearView>();
            _container.RegisterView<TransitionParametrsUSNView>();
            _container.RegisterView<TransitionToUSNResultView>();
            _container.RegisterView<TransitionToUSNReportView>();
            _container.RegisterView<TransitionToUSNWizardView>();

            _container.RegisterView<PribevioPfrRiskAnalysisWizardView>();
            _container.RegisterView<PribevioPfrRiskAnalysisReportingYearView>();
            _container.RegisterView<PribevioPfrRiskAnalysisDocumentListView>();
            _container.RegisterView<PribevioPfrRiskAnalysisParametersView>();
            _container.RegisterView<ResultPribevioPfrAnalysisStepView>();

            _container.RegisterView<ApplyingENVDYearView>();
            _container.RegisterView<ApplyingParametrsENVDView>();
            _container.RegisterView<ApplyingENVDReportView>();
            _container.RegisterView<ApplyingENVDCalculationView>();
            _container.RegisterView<ApplyingENVDResultView>();
            _container.RegisterView<ApplyingENVDWizardView>();

            _container.RegisterView<RiskAnalysisPartsView>();
            _container.RegisterView<TaxRiskAnalysisParametresView>();
            _container.RegisterView<TaxRiskAnalysisReportView>();

            _container.RegisterView<TaxAnalysisWizardView>();
            _container.RegisterView<MainTaxAnalysisStepView>();
            _container.RegisterView<ZendatraTaxAnalysisStepView>();
            _container.RegisterView<PfrTaxAnalysisStepView>();
            _container.RegisterView<PribevioTaxAnalysisStepView>();
            _container.RegisterView<ResultTaxAnalysisStepView>();
        }

        #region Configure Container
        /// <summary>
        /// The common setup must come first. It resolves ITreeNodesFactory and ITreeViewNodeService
        /// right away, while the other steps only register types.
        /// </summary>
        private void ConfigureContainer()
        {
            ConfigureContainerCommon();
            ConfigureFinancialStability();
            ConfigurateCreditStanding();
            ConfigurateTaxAnalysis();
            ConfigurateAnalyseRisk();
            ConfigurateViewModels();
        }

        private void ConfigureContainerCommon()
        {
            _container.RegisterType<ITreeNodesFactory, TreeNodesFactory>();
            // A single chart configuration is built with a pack URI to ChartConfig.xaml, a
            // component resource of the FinancialAnalysis.LogicLayer assembly.
            _container.RegisterType<IAnalysisChartConfiguration, AnalysisChartConfiguration>(new ContainerControlledLifetimeManager(), new InjectionConstructor(new Uri("pack://application:,,,/FinancialAnalysis.LogicLayer;component/Chart/Configuration/ChartConfig.xaml", UriKind.RelativeOrAbsolute)));
            _container.RegisterType<IChartPainterConfigurator, ChartPainter>();
            // Registered as a singleton, so all consumers share one calculator.
            _container.RegisterType<ICompanyConfigurateCalculator, CompanyConfigurateCalculator>(new ContainerControlledLifetimeManager());

            // The factory is registered without a lifetime manager, so this resolve makes one
            // instance. The closure below keeps that instance for every later call.
            var finTreeFactory = _container.Resolve<ITreeNodesFactory>();
            var _connTreeSrv = _container.Resolve<ITreeViewNodeService>();
            // Lets the tree node service build analysis tree nodes for a company through this
            // module's factory, without referring to the factory type.
            _connTreeSrv.RegistrateAnalTreeAddCompanyFunction((company) => { return finTreeFactory.Create(company); });
        }

        private void ConfigurateViewModels()
        {
            // These view models have no lifetime manager, so each resolve, for example each new
            // view, gets its own instance.
            _container.RegisterType<ICompaniesTreeViewModel, CompaniesTreeViewModel>();
            _container.RegisterType<IAnalisysNodesViewModel, AnalisysNodesViewModel>();
            _container.RegisterType<IFinancialStabilityViewModel, FinancialStabilityViewModel>();
            _container.RegisterType<IWelcomViewModel, WelcomViewModel>();
            _container.RegisterType<IAnalysisQueryViewModel, AnalysisQueryViewModel>();

            _container.RegisterType<IAnalysisWizardViewModel, AnalysisWizardViewModel>();
            _container.RegisterType<IChartViewModel, ChartViewModel>();
            _container.RegisterType<ICreditStandingViewModel, CreditStandingViewModel>();
            _container.RegisterType<ITaxAnalysisWizardViewModel, TaxAnalysisWizardViewModel>();
            _container.RegisterType<IMainTaxAnalysisStepViewModel, MainTaxAnalysisStepViewModel>();
        }

        private void ConfigureFinancialStability()
        {
            // Both classifiers are singletons that receive an embedded .xlsx resource name. Unity
            // constructs them on the first resolve, not here.
            _container.RegisterType<КлассификаторПоказателейФС>(new ContainerControlledLifetimeManager(), new InjectionConstructor("FinancialAnalysis.LogicLayer.Forms.FinancialStability.Calculation.Config.КлассыОрганизации.xlsx"));
            _container.RegisterType<УровеньПоказателейФС>(new ContainerControlledLifetimeManager(), new InjectionConstructor("FinancialAnalysis.LogicLayer.Forms.FinancialStability.Calculation.Config.УровеньЗначений.xlsx"));
        }

        private void ConfigurateCreditStanding()
        {
            // Unlike the registrations around it, the КлассификаторПоказателейСКС object is
            // constructed immediately, while this method runs. The singleton table calculator that
            // receives it is built on the first resolve.
            _container.RegisterType<РасчетТаблицПоказателейСКС>(new ContainerControlledLifetimeManager(),
                    new InjectionConstructor(new КлассификаторПоказателейСКС("FinancialAnalysis.LogicLayer.Forms.CreditStanding.Calculation.Config.КлассыСбербанк.xlsx")));
        }

        private void ConfigurateTaxAnalysis()
        {
            //////////TaxAnalyze//////////
            _container.RegisterType<ITaxAnalysisBuilderConfigurate, TaxAnalysisBuilderConfigurate>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ITaxAnalyzeImporter, TaxAnalyzeImporter>(new ContainerControlledLifetimeManager());

            //////////Transition to USN//////////
            _container.RegisterInstance<ДефляторыУСН>(new ДефляторыУСН("FinancialAnalysis.LogicLayer.TaxAnalysis.UsnEnvd.USN.Calculation.Config.КоэффициентДефлятор.xlsx"));
            _container.RegisterInstance<ПараметрыУСН>(new ПараметрыУСН("FinancialAnalysis.LogicLayer.TaxAnalysis.UsnEnvd.USN.Calculation.Config.ПараметрыУСН.xlsx"));
            // The USN transition service is a lazily built singleton. It is registered after the
            // USN deflator and parameter instances that sit beside it.
            _container.RegisterType<IUsnTransitionService, UsnTransitionService>(new ContainerControlledLifetimeManager());

            //////////Applying  UTII////////////////
            _container.RegisterInstance<ДефляторыЕНВД>(new ДефляторыЕНВД("FinancialAnalysis.LogicLayer.TaxAnalysis.UsnEnvd.ENVD.Calculation.Config.КоэффициентДефлятор.xlsx"));
            // The ENVD parameters instance points to an embedded spreadsheet, in the same way as
            // the deflator instance above.
            _container.RegisterInstance<ПараметрыЕНВД>(new ПараметрыЕНВД("FinancialAnalysis.LogicLayer.TaxAnalysis.UsnEnvd.ENVD.Calculation.Config.ПараметрыЕНВД.xlsx"));
            _container.RegisterInstance<ПараметрыВидаДеятельности>(new ПараметрыВидаДеятельности("FinancialAnalysis.LogicLayer.TaxAnalysis.UsnEnvd.ENVD.Calculation.Config.ПараметрыВидаДеятельности.xlsx"));
            // The ENVD applicability service is a lazily built singleton, like the USN service.
            _container.RegisterType<IEnvdApplicabilityService, EnvdApplicabilityService>(new ContainerControlledLifetimeManager());
        }

        private void ConfigurateAnalyseRisk()
        {
            // Both risk analysers are singletons built on first resolve.
            _container.RegisterType<IZendatraRiskAnalyser, ZendatraRiskAnalyser>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IPfrPribevioRiskAnalyser, PfrPribevioRiskAnalyser>(new ContainerControlledLifetimeManager());
            // ПараметрыПроверки is a singleton built on first resolve from the embedded
            // ПараметрыПроверкиФНС.xlsx resource name.
            _container.RegisterType<ПараметрыПроверки>(new ContainerControlledLifetimeManager(), new InjectionConstructor("FinancialAnalysis.LogicLayer.RiskAnalysis.ZendatraRiskAnalysis.Config.ПараметрыПроверкиФНС.xlsx"));
        }
        
        #endregion
    }
}
