/*
 * Starts the WPF application on Prism with a Unity container, log4net logging and a splash screen.
 * Run first flattens the application resources and registers themes, then starts a background
 * thread that waits on a named system event, then hands over to the base run sequence. That
 * sequence calls the overrides here: they register view models and services, list the named
 * modules and their dependencies, show the splash screen and build the shell window.
 * InitializeModules then waits for every module to finish loading, runs the modules' after-load
 * actions and publishes an initialized event. The shell window is shown when that section ends.
 * The splash manager field set in CreateShell is reused by InitializeModules.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface.Events;
using FiasProxy;
using LANBEREL.Infrastructure.Interface.Modules;
using LANBEREL.Infrastructure.Interface.SplashScreen;
using LANBEREL.Infrastructure.LogicLayer;
using LANBEREL.Infrastructure.Shell.SplashScreen;
using LANBEREL.Infrastructure.Shell.SplashScreen.Contents;
using LANBEREL.Repository.UI;
using LANBEREL.Repository.UI.OrderOfFilling;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Log;
using LANBEREL.Utility.Statistic;
using LANBEREL.Utility.Temp;
using LANBEREL.Utility.UI.RegionAdapters;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.App;
using FiasRepository = FiasProxy.FiasRepository;

namespace LANBEREL.Infrastructure.Shell.Bootstrapping
{
    /// <summary>
    /// Загрузчик контейнера
    /// </summary>
    internal class CustomBootstrapper : BaseBootstrapper
    {
        /// <summary>
        /// ShowEventName is built from the constructor argument, so "App" gives "App_Show". Any
        /// code, including another process, that opens and sets an event with that name makes
        /// WaitShowApplication bring this instance's window forward.
        /// </summary>
        public CustomBootstrapper(string fullAppEventName) : base(fullAppEventName)
        {
            ShowEventName = fullAppEventName + "_Show";
        }

        /// <summary>
        /// Создаём главное окно
        /// </summary>
        /// <returns></returns>
        protected override DependencyObject CreateShell()
        {
            // The splash screen is shown before ShellView is resolved, so it is visible while the
            // shell is built. The window is returned without being shown; InitializeModules shows
            // it when its section ends.
            Logger.Log("Создание основного окна...", Category.Info, Priority.Medium);

            //Создаём экран приветствия
            _splashManager = Container.Resolve<ISplashScreenManager>();
            _splashManager.ShowSplash();

            _shell = Container.Resolve<ShellView>();

            Logger.Log("Основное окно создано.", Category.Info, Priority.Medium);

            return _shell;
        }

        /// <summary>
        /// Конфигурируем внутренний контейнер DI
        /// </summary>
        protected override void ConfigureContainer()
        {
            Logger.Log("Начало конфигурации контейнера...", Category.Info, Priority.Medium);

            // The base registrations run first. Unity keeps the last mapping made for a type, so
            // any mapping below that repeats a base type replaces the base one.
            base.ConfigureContainer();

            // These mappings have no lifetime manager, so Unity creates a new instance on every
            // Resolve.
            Container.RegisterType<IShellViewModel, ShellViewModel>();
            Container.RegisterType<ISplashScreenViewModel, SplashScreenViewModel>();
            Container.RegisterType<ILoadingMessageViewModel, LoadingMessageViewModel>();
            Container.RegisterType<IErrorMessageViewModel, ErrorMessageViewModel>();
            Container.RegisterType<IModulesLoadingViewModel, ModulesLoadingViewModel>();


            //Сервис работы с информативными сообщениями для разных состояний выполнения пр-ва
            Container.RegisterType<ISplashScreenManager, SplashScreenManager>(new ContainerControlledLifetimeManager());

            //Сервис работы со статистикой
            Container.RegisterType<IStatisticService, StatisticService>(new ContainerControlledLifetimeManager());

            // The splash manager and the statistic service above use
            // ContainerControlledLifetimeManager, so every resolver of those gets one shared
            // instance. This proxy and the services that follow are transient.
            Container.RegisterType<IFiasRepository, FiasRepository>();

            Container.RegisterType<GetInnServiceProxy.Services.IInnService,GetInnServiceProxy.Services.InnService>();
            Container.RegisterType<NalogProxy.NalogPrint.INalogPrintService, NalogProxy.NalogPrint.NalogPrintService>();

            //Сервис создания представления для адресов в диалоге
            Container.RegisterType<IAddressBoxViewModelFactory, AddressBoxViewModelFactory>();

            // An InjectionConstructor with no arguments makes Unity call the parameterless
            // constructor of OrderFillingRepository instead of the constructor with the most
            // parameters.
            Container.RegisterType<IOrderFillingRepository, OrderFillingRepository>(new InjectionConstructor());
            Container.RegisterType<IDispatcherService, DispatcherService>();

            //Регистрация элементов Shell-Представления
            Container.RegisterView<LoadingMessageView>();
            Container.RegisterView<ErrorMessageView>();
            Container.RegisterView<ModulesLoadingView>();

            Logger.Log("Конфигурация контейнера завершена.", Category.Info, Priority.Medium);
        }

        /// <summary>
        /// Every Logger.Log call in this class goes through the log4net facade returned here.
        /// </summary>
        protected override ILoggerFacade CreateLogger()
        {
           return new Log4NetLoggerFacade();
        }

        /// <summary>
        /// Инициализация приложения путём добавления модулей
        /// </summary>
        protected override void InitializeModules()
        {
            //Действие по выполнения завершения работы инициализации модулей
            using (new EnterLeaveSection(null,() => _shell.Show()))
            {
                // The using section is given _shell.Show() as its leave action. The main window
                // therefore appears when this block ends, including after an error has been caught
                // and reported.
                Logger.Log("Начало инициализации модулей...", Category.Info, Priority.Medium);

                try
                {
                    // The cast requires the catalog to be the ModuleCatalogWithLoadInfo built in
                    // CreateModuleCatalog; a different type fails here and is reported by the
                    // catch below. The module list is passed to the splash screen before
                    // base.InitializeModules runs, so their states are on screen while the modules
                    // load.
                    var modules = ((ModuleCatalogWithLoadInfo) Container.Resolve<IModuleCatalog>()).AllLoadInfos;
                    Logger.Log("Информация о модулях получена", Category.Debug, Priority.Medium);
                    _splashManager.ShowModulesInfo(modules);
                    Logger.Log("Отображена информация о модулях", Category.Debug, Priority.Medium);
                    base.InitializeModules();
                    Logger.Log("Базовая инициализация модулей завершена", Category.Debug, Priority.Medium);

                    //Ожидание завершения
                    while (modules.Any(m => m.State != ModuleState.Complete && m.State != ModuleState.Disabled) && modules.All(m => m.State != ModuleState.Error))
                    {
                        // The loop keeps waiting while any module is neither Complete nor Disabled
                        // and no module is in Error. With the states Complete, Loading, Disabled
                        // it waits; with Complete, Error, Loading it exits at once; with an empty
                        // list it never waits. Each pass logs the names still pending and blocks
                        // this thread for 100 ms.
                        var fm = modules.Where(m => m.State != ModuleState.Complete && m.State != ModuleState.Disabled).ToArray();
                        Logger.Log("В процессе модули: " + String.Join(",", fm.Select(m => m.Name).ToArray()), Category.Debug, Priority.Medium);
                        Thread.Sleep(100);
                    }

                    Logger.Log("Модули инициализированы", Category.Debug, Priority.Medium);

                    //Отображение возникшего при инициализации модулей сообщения о фатальной ошибке
                    var ex = modules.FirstOrDefault(m => m.State == ModuleState.Error)?.Exception;
                    // The first failed module's exception goes to the catch below, which logs it
                    // and reports it as critical. The after-load actions, the initialized event
                    // and the DataDirectory setting are then all skipped.
                    if (ex != null) throw ex;

                    //Действия по завершению загрузки
                    _splashManager.ReportProgress("Завершение загрузки модулей...");

                    // The actions run one after another on this thread. An exception from one
                    // action stops the rest and goes to the catch.
                    foreach (var m in modules.Where(i => i.AfterLoadAction != null).ToArray())
                    {
                        Logger.Log("Выполнение действия по завершении " + m.Name, Category.Debug, Priority.Medium);
                        m.AfterLoadAction();
                    }

                    Logger.Log("Действия по завершении выполнены", Category.Debug, Priority.Medium);

                    //Согласование модулей
                    var modulesInitializedEvent = Container.Resolve<IEventAggregator>().GetEvent<BootstrapperModulesInitializedEvent>();
                    // The event is published with a null payload only after every after-load
                    // action has run, so subscribers can assume all modules have finished.
                    modulesInitializedEvent.Publish(null);

                    Logger.Log("Событие по завершении опубликовано", Category.Debug, Priority.Medium);

                    SetCustomAppDomainProperties();

                }
                catch (Exception ex)
                {
                    // The error is logged at Info level and shown through the splash manager. It
                    // is not rethrown, so startup continues and the shell is still shown.
                    Logger.Log(ex.FullMessage(), Category.Info, Priority.Medium);
                    _splashManager.ReportCriticalError(ex);
                }

                Logger.Log("Инициализация модулей завершена.", Category.Info, Priority.Medium);
            }
        }

        /// <summary>
        /// Создает каталог, в котором перечисляются все модули приложения.
        /// </summary>
        /// <returns>Каталог модулей приложения</returns>
        protected override IModuleCatalog CreateModuleCatalog()
        {
            // The second arguments are the strings that ModulesLoadingViewModel.SetModules matches
            // by Name with Single, so each must stay unique and in step with that method. Every
            // module depends on InfrastructureModule except the infrastructure module itself and
            // the XAML forms module. The financial analysis module also depends on TaxModule.
            var moduleCatalog = new ModuleCatalogWithLoadInfo();
            try
            {
                moduleCatalog.AddModule(typeof(Module.InfrastructureModule), "Инфраструктура");
                moduleCatalog.AddModule(typeof(Tax.Module.TaxModule), "ФНС", new[] { "InfrastructureModule" });
                moduleCatalog.AddModule(typeof(Fsrar.Module.FsrarModule), "ФСРАР", new[] { "InfrastructureModule" });
                moduleCatalog.AddModule(typeof(Fsgs.Module.FsgsModule), "ФСГС", new[] { "InfrastructureModule" });
                moduleCatalog.AddModule(typeof(Pribevio.Module.PribevioModule), "ФСС", new[] { "InfrastructureModule" });
                moduleCatalog.AddModule(typeof(Pfr.Module.PfrModule), "ПФР", new[] { "InfrastructureModule" });
                moduleCatalog.AddModule(typeof(CalviNia.Module.CalviNiaModule), "РосТруд", new[] { "InfrastructureModule" });
                moduleCatalog.AddModule(typeof(Services.Module.ServicesModule), "Сервисы", new[] { "InfrastructureModule" });
                moduleCatalog.AddModule(typeof(LANBEREL.Edo.Module.EdoModule), "ЭДО", new[] { "InfrastructureModule" });
                moduleCatalog.AddModule(typeof(LANBEREL.Talrefen.Module.TalrefenModule), "РПН", new[] { "InfrastructureModule" });
                moduleCatalog.AddModule(typeof(WpfFormEngine.Module.FormEngineModule), "Формы XAML");
                moduleCatalog.AddModule(typeof(FinancialAnalysis.Module.FinancialAnalysisModule), "Фин. анализ",
                    new[] { "InfrastructureModule", "TaxModule" });
                moduleCatalog.AddModule(typeof(OrgStructure.Module.OrgStructureModule), "Орг. структура", new[] { "InfrastructureModule" });
                moduleCatalog.AddModule(typeof(HtmlFormRenderingCore.HtmlFormRenderingCoreModule), "Формы HTML", new[] { "InfrastructureModule" });
            }
            catch (Exception ex)
            {
                _splashManager.ReportCriticalError(ex);
            }
            return moduleCatalog;
        }

        private void SetCustomAppDomainProperties()
        {
            //получаем текущий каталог сборки
            var dirPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // ADO.NET replaces |DataDirectory| in connection strings with this AppDomain value,
            // here set to the folder of the assembly holding this class. It is set only after
            // modules have loaded without error.
            AppDomain.CurrentDomain.SetData("DataDirectory", dirPath);
        }

        /// <summary>
        /// Runs from Run before the base sequence, so resources and themes are in place before any
        /// view is created.
        /// </summary>
        private void LoadVisualComponents()
        {
            //Подстановка тем
            var mergedResources = Application.Current.Resources.ToFlatDictionary();
            Application.Current.Resources = mergedResources;

            // Application.Current must be an ApplicationWithThemes, or this cast throws.
            foreach (ThemesInfo themesInfo in ((ApplicationWithThemes)Application.Current).Themes)
            {
                ResourceManagerDesigner.RegistrateTheme(themesInfo.Assembly, themesInfo.Theme);
            }
        }

        protected override RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            // The base mappings are kept, and StackPanel is added so that panel can act as a
            // region host. The adapter is resolved from the container, so the container must
            // already exist when this runs.
            var mappings = base.ConfigureRegionAdapterMappings();
            //Регистрация адаптера регионов для StackPanel
            mappings.RegisterMapping(typeof(StackPanel), Container.Resolve<StackPanelRegionAdapter>());
            return mappings;
        }
        protected string ShowEventName { get; }

        protected void StartWaitEventForShowApplication()
        {
            var t = new Thread(WaitShowApplication);
            // As a background thread, it does not keep the process alive after the main thread
            // exits.
            t.IsBackground = true;
            t.Start();
        }

        private void WaitShowApplication()
        {
            // With AutoReset, each Set releases a single WaitOne and then resets, so one signal
            // causes one publish. The loop never ends; it lasts as long as the process.
            EventWaitHandle ewh = new EventWaitHandle(false, EventResetMode.AutoReset, ShowEventName);
            while (true)
            {
                ewh.WaitOne();
                Action showAction = () => Container.Resolve<IEventAggregator>().GetEvent<ChangedShellViewStateEvent>().Publish(new ChangedShellViewStateEventArgs(true, true));
                // The show request is published on the UI thread through the dispatcher. If
                // UIThreadDispatcher.Instance is null, that signal is dropped without effect.
                UIThreadDispatcher.Instance?.Invoke(showAction);
            }
        }

        private Window _shell;
        private ISplashScreenManager _splashManager;

        public override void Run(bool runWithDefaultConfiguration)
        {
            // Themes are loaded and the show listener is started before base.Run begins creating
            // the container and the shell.
            LoadVisualComponents();

            StartWaitEventForShowApplication();

            base.Run(runWithDefaultConfiguration);
        }

    }
}
