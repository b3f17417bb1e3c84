// Replacement for Unity 2 (Microsoft.Practices.Unity), which no registry here serves: lifetime
// managers, each handing on to a new manager of the served Unity 5.11.10 for every registration
// (Unity 5 takes a manager for one registration only).
using Inner = global::Unity;

namespace Microsoft.Practices.Unity
{
    public abstract class LifetimeManager
    {
        internal abstract Inner.Lifetime.LifetimeManager CreateUnityManager();
    }

    /// <summary>
    /// One object per container, made on the first resolve and disposed with the container.
    /// </summary>
    public class ContainerControlledLifetimeManager : LifetimeManager
    {
        internal override Inner.Lifetime.LifetimeManager CreateUnityManager()
        {
            return new Inner.Lifetime.ContainerControlledLifetimeManager();
        }
    }
}
