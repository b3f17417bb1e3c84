/*
 * Creates hosting content by resolving BaseKeepAliveCanCloseContent from the Unity container and
 * setting its keep-alive flag; the parameterless CreateHost passes false. Every call resolves
 * through the container, so whether the instance is new depends on how the type is registered.
 */
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Interactions;
using Microsoft.Practices.Unity;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    public class HostContentFactory : IHostContentFactory
    {
        private IUnityContainer _factory;
        public HostContentFactory(IUnityContainer container)
        {
            _factory = container;
        }

        public BaseCanCloseContent CreateHost()
        {
            return CreateHost(false);
        }

        public BaseCanCloseContent CreateHost(bool keepAlive)
        {
            var content = _factory.Resolve<BaseKeepAliveCanCloseContent>();
            content.SetKeepAlive(keepAlive);
            return content;
        }
    }
}
