// Replacement for Unity 2 (Microsoft.Practices.Unity), which no registry here serves: a thin
// adapter that keeps the Unity 2 names and rules and hands every call on to the served Unity
// 5.11.10 container (namespace Unity).
using System;
using System.Collections.Generic;
using System.Linq;
using Inner = global::Unity;

namespace Microsoft.Practices.Unity
{
    /// <summary>
    /// The container as the product sees it.
    /// </summary>
    public interface IUnityContainer : IDisposable
    {
        /// <summary>
        /// Maps <paramref name="from"/> to <paramref name="to"/> under <paramref name="name"/>; the
        /// lifetime manager and the injection members apply to <paramref name="to"/>.
        /// </summary>
        IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers);

        /// <summary>
        /// Registers an existing object; without a lifetime manager the container holds it.
        /// </summary>
        IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime);

        object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides);

        /// <summary>
        /// All named registrations of <paramref name="t"/>.
        /// </summary>
        IEnumerable<object> ResolveAll(Type t, params ResolverOverride[] resolverOverrides);

        bool IsRegistered(Type t, string name);
    }

    /// <summary>
    /// Unity 2 container over a Unity 5 one. Unity 2 puts a mapping's lifetime and injection
    /// members on the target type, so that resolving the target directly gives the same object
    /// as resolving the mapped interface; Unity 5 puts them on the mapping. The target is
    /// therefore registered with them and the mapping is left plain, which Unity 5 resolves
    /// through the target's registration.
    /// </summary>
    public class UnityContainer : IUnityContainer
    {
        private readonly Inner.IUnityContainer _container;

        public UnityContainer()
        {
            _container = new Inner.UnityContainer();
            Inner.ExtensionExtensions.AddExtension(_container, new UnityTwoConstructorSelection());
            // Constructors asking for the Unity 2 container get this adapter.
            _container.RegisterInstance(typeof(IUnityContainer), null, this, new Inner.Lifetime.ExternallyControlledLifetimeManager());
        }

        public IUnityContainer RegisterType(Type from, Type to, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
        {
            var members = (injectionMembers ?? new InjectionMember[0]).Select(m => m.ToUnity()).ToArray();
            var lifetime = lifetimeManager == null ? null : (Inner.Lifetime.ITypeLifetimeManager)lifetimeManager.CreateUnityManager();

            if (from == null || from == to)
            {
                _container.RegisterType(to, to, name, lifetime, members);
                return this;
            }

            // A mapping alone leaves whatever the target already has.
            if (lifetime != null || members.Length > 0)
            {
                _container.RegisterType(to, to, name, lifetime, members);
            }

            _container.RegisterType(from, to, name, null);
            return this;
        }

        public IUnityContainer RegisterInstance(Type t, string name, object instance, LifetimeManager lifetime)
        {
            var manager = lifetime == null
                ? new Inner.Lifetime.ContainerControlledLifetimeManager()
                : (Inner.Lifetime.IInstanceLifetimeManager)lifetime.CreateUnityManager();
            _container.RegisterInstance(t, name, instance, manager);
            return this;
        }

        public object Resolve(Type t, string name, params ResolverOverride[] resolverOverrides)
        {
            return _container.Resolve(t, name, ToUnity(resolverOverrides));
        }

        public IEnumerable<object> ResolveAll(Type t, params ResolverOverride[] resolverOverrides)
        {
            return Inner.UnityContainerExtensions.ResolveAll(_container, t, ToUnity(resolverOverrides));
        }

        public bool IsRegistered(Type t, string name)
        {
            return _container.IsRegistered(t, name);
        }

        public void Dispose()
        {
            _container.Dispose();
        }

        private static Inner.Resolution.ResolverOverride[] ToUnity(ResolverOverride[] resolverOverrides)
        {
            return (resolverOverrides ?? new ResolverOverride[0]).Select(o => o.ToUnity()).ToArray();
        }
    }
}
