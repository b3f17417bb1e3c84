/*
 * Static access point to a Unity container: Init stores the container and Get resolves types from
 * it. Get needs Init to have run first, and a later Init replaces the container.
 */
using Microsoft.Practices.Unity;

namespace LANBEREL.WpfFormEngine.Services
{
    class ServiceProvider
    {
        static ServiceProvider _instance;
        private IUnityContainer _container;

        private ServiceProvider(IUnityContainer container)
        {
            _container = container;
        }
        public static void Init(IUnityContainer container)
        {
            _instance = new ServiceProvider(container);
        }

        public static T Get<T>() where T: class
        {
            return _instance._container.Resolve<T>();
        }
    }
}
