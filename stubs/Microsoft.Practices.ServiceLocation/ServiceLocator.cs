// Replacement for Microsoft.Practices.ServiceLocation (Common Service Locator 1.x), which no
// registry here serves in that version: the old namespace, handing on to the served
// CommonServiceLocator 2.0.5, whose namespace is CommonServiceLocator.
namespace Microsoft.Practices.ServiceLocation
{
    /// <summary>
    /// A service locator under the old namespace; its members are those of CommonServiceLocator.
    /// </summary>
    public interface IServiceLocator : CommonServiceLocator.IServiceLocator
    {
    }

    /// <summary>
    /// Gives the locator that <see cref="ServiceLocator.Current"/> returns.
    /// </summary>
    public delegate IServiceLocator ServiceLocatorProvider();

    /// <summary>
    /// The application's current locator, kept by CommonServiceLocator.
    /// </summary>
    public static class ServiceLocator
    {
        /// <summary>
        /// The locator of the provider last set; fails while no provider has been set.
        /// </summary>
        public static IServiceLocator Current
        {
            get { return (IServiceLocator)CommonServiceLocator.ServiceLocator.Current; }
        }

        public static void SetLocatorProvider(ServiceLocatorProvider newProvider)
        {
            CommonServiceLocator.ServiceLocator.SetLocatorProvider(() => newProvider());
        }
    }

    /// <summary>
    /// Base of a locator over a container: GetInstance and GetAllInstances come from
    /// CommonServiceLocator and call DoGetInstance and DoGetAllInstances.
    /// </summary>
    public abstract class ServiceLocatorImplBase : CommonServiceLocator.ServiceLocatorImplBase, IServiceLocator
    {
    }
}
