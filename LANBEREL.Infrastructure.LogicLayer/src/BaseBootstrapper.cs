/*
 * Registers the application's shared services in the Unity container during Prism bootstrapping.
 * Derived bootstrappers pass the application event name to the constructor, and ConfigureContainer
 * later hands it to the surroundings-info instance.
 */
namespace LANBEREL.Infrastructure.LogicLayer
{
    using Microsoft.Practices.Prism.Logging;
    using Microsoft.Practices.Prism.Modularity;
    using Microsoft.Practices.Prism.UnityExtensions;
    using Microsoft.Practices.Unity;
    using TORDALOR.Crypto.Properties;
    using TORDALOR.Utility.SOAP;
    using LANBEREL.Infrastructure.Interface;
    using LANBEREL.Repository;
    using LANBEREL.Utility.Crypto;
    using LANBEREL.Utility.IO;
    using LANBEREL.Utility.Services;
    using LANBEREL.Utility.WorkWithImageService;

    /// <summary>
    /// Инициализатор приложения.
    /// </summary>
    public abstract class BaseBootstrapper : UnityBootstrapper
    {
        /// <summary>
        /// Kept only to build the ApplicationSurroundingsInfo instance that ConfigureContainer
        /// registers.
        /// </summary>
        private readonly string _fullAppEventName;

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="BaseBootstrapper"/>.
        /// </summary>
        /// <param name="fullAppEventName">Имя приложения.</param>
        public BaseBootstrapper(string fullAppEventName)
        {
            _fullAppEventName = fullAppEventName;
        }

        /// <summary>
        /// Сконфигурировать контейнер
        /// </summary>
        protected override void ConfigureContainer()
        {
            // The base call runs first, so Prism's own default registrations are in the container
            // before the shared services are added.
            base.ConfigureContainer();

            //Регистрация базовых(общих) сервисов приложения в Unity.
            Container.RegisterInstance(typeof(IApplicationSurroundingsInfo), new ApplicationSurroundingsInfo(_fullAppEventName));
            // ContainerControlledLifetimeManager makes the container create one instance and
            // return it on every resolve. This registration and the next are singletons; the
            // registrations without a lifetime manager give a new object per resolve.
            Container.RegisterType<IWorkWithImageService, WorkWithImageService>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IVariableResources, VariableResources>(new ContainerControlledLifetimeManager());
            // The constructor gets a resolved ISOAPFactory and the StoreLocation setting. The
            // setting is read once, here at registration, and that value is reused for every
            // instance. ISOAPFactory can be registered below because resolution happens only after
            // configuration.
            Container.RegisterType<GostCryptography.Services.IGostCryptoService, GostCryptography.Services.GostCryptoService>(
                new InjectionConstructor(
                    new ResolvedParameter<ISOAPFactory>(), 
                    Settings.Default.StoreLocation));
            Container.RegisterType<GostCryptography.Services.ICryptStrategyFactory, GostCryptography.Services.CryptStrategyFactory>();
            Container.RegisterType<ISOAPWebRequestService, SOAPWebRequestService>();
            Container.RegisterType<ISOAPFactory, SOAPFactory>();
            Container.RegisterType<IFileService, FileService>();
            Container.RegisterType<IWindowsIdentifyService, WindowsIdentifyService>();
            Container.RegisterType<ICertificateInstaller, CertificateInstaller>();
            Container.RegisterType<IDialogService, DialogService>();
            Container.RegisterType<TalmetraServiceProxy.TalmetraService.ITalmetraWebService, TalmetraServiceProxy.TalmetraService.TalmetraWebService>();
            Container.RegisterType<IResourceService, ResourceService>();
            Container.RegisterType<IWebRequestService, WebRequestService>();
        }
    }
}
