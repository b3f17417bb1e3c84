// Replacement for Unity 2 (Microsoft.Practices.Unity), which no registry here serves: the
// generic forms of registering and resolving that Unity 2 gives as extension methods, each
// handed on to the adapter over the served Unity 5.11.10 container.
using System;

namespace Microsoft.Practices.Unity
{
    public static class UnityContainerExtensions
    {
        public static IUnityContainer RegisterType<T>(this IUnityContainer container, params InjectionMember[] injectionMembers)
        {
            return container.RegisterType(null, typeof(T), null, null, injectionMembers);
        }

        public static IUnityContainer RegisterType<T>(this IUnityContainer container, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers)
        {
            return container.RegisterType(null, typeof(T), null, lifetimeManager, injectionMembers);
        }

        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), null, null, injectionMembers);
        }

        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), null, lifetimeManager, injectionMembers);
        }

        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, string name, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), name, null, injectionMembers);
        }

        public static IUnityContainer RegisterType<TFrom, TTo>(this IUnityContainer container, string name, LifetimeManager lifetimeManager, params InjectionMember[] injectionMembers) where TTo : TFrom
        {
            return container.RegisterType(typeof(TFrom), typeof(TTo), name, lifetimeManager, injectionMembers);
        }

        public static IUnityContainer RegisterInstance<TInterface>(this IUnityContainer container, TInterface instance)
        {
            // No lifetime manager is passed here, so the lifetime is left to the container's own
            // RegisterInstance. Unity 2 passes a new ContainerControlledLifetimeManager here.
            return container.RegisterInstance(typeof(TInterface), null, instance, null);
        }

        public static IUnityContainer RegisterInstance(this IUnityContainer container, Type t, object instance)
        {
            // This also passes null, where Unity 2 passes a new
            // ContainerControlledLifetimeManager.
            return container.RegisterInstance(t, null, instance, null);
        }

        public static T Resolve<T>(this IUnityContainer container, params ResolverOverride[] overrides)
        {
            return (T)container.Resolve(typeof(T), null, overrides);
        }

        public static T Resolve<T>(this IUnityContainer container, string name, params ResolverOverride[] overrides)
        {
            return (T)container.Resolve(typeof(T), name, overrides);
        }

        public static object Resolve(this IUnityContainer container, Type t, params ResolverOverride[] overrides)
        {
            return container.Resolve(t, null, overrides);
        }
    }
}
