using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using LANBEREL.Repository;
using LANBEREL.WpfFormEngine.Axe;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.FormBuild;
using LANBEREL.WpfFormEngine.Infrastructure.FormRendering;
using LANBEREL.WpfFormEngine.Resources;
using LANBEREL.WpfFormEngine.Services;
using LANBEREL.WpfFormEngine.Services.Fuction;
using LANBEREL.WpfFormEngine.TagFunction;
using LANBEREL.WpfFormEngine.XML;

namespace LANBEREL.WpfFormEngine.Module
{
    /// <summary>
    /// Модуль форм XAML: регистрирует в контейнере службы движка форм - построитель контроллеров
    /// форм и сами контроллеры, загрузчики данных в форму, функции формул и выбор работников.
    /// </summary>
    [Module(ModuleName = ModuleName)]
    public class FormEngineModule : IModule
    {
        #region Const

        public const string ModuleName = "FormEngineModule";

        #endregion

        #region Fields

        private readonly IUnityContainer _container;

        #endregion

        #region Constructors

        public FormEngineModule(IUnityContainer container)
        {
            _container = container;
        }

        #endregion

        #region IModule Members

        /// <summary>
        /// The engine's own lookups (ServiceProvider) and the program's variable resources are set
        /// up before the services are registered.
        /// </summary>
        public void Initialize()
        {
            ServiceProvider.Init(_container);
            VariableResourcesAccessor.Registrate(_container.Resolve<IVariableResources>());
            ConfigureContainer();
        }

        #endregion

        #region Private methods

        private void ConfigureContainer()
        {
            // controllers
            _container.RegisterType<IFormControllerBuilder, FormControllerBuilder>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IFormControllerInternal, FormController>();
            _container.RegisterType<INameControllerInternal, FormController>();
            _container.RegisterType<IAsyncFormControllerInternal, AsyncFormController>();
            _container.RegisterType<IFormBuilder, FormBuilder>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IFormModel, FormModel>(new ContainerControlledLifetimeManager());

            // form renderers of the modules' XAML forms
            _container.RegisterType<IWpfFormRendererFactory, WpfFormRendererFactory>(new ContainerControlledLifetimeManager());

            // loading data into forms
            _container.RegisterType<IXmlLoaderFactory, XmlLoaderFactory>();
            _container.RegisterType<IAxeFactory, AxeFactory>(new ContainerControlledLifetimeManager());
            _container.RegisterType<ITagFunctionFactory, TagFunctionFactory>(new ContainerControlledLifetimeManager());
            _container.RegisterType<IAddRowRuleFactory, AddRowRuleFactory>(new ContainerControlledLifetimeManager());

            // formulas
            _container.RegisterType<IFunctionServices, FunctionServises>();

            // workers
            _container.RegisterType<IWorkerSelectionViewModel, WorkerSelectionViewModel>();
        }

        #endregion
    }
}
