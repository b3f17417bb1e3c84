// Replacement for Unity 2 (Microsoft.Practices.Unity), which no registry here serves: the
// attribute that marks the constructor to use, and the Unity 2 rule for picking a constructor,
// taught to the served Unity 5.11.10 container.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Inner = global::Unity;

namespace Microsoft.Practices.Unity
{
    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class InjectionConstructorAttribute : Attribute
    {
    }

    /// <summary>
    /// Where a registration names no constructor, Unity 2 takes the one marked with
    /// <see cref="InjectionConstructorAttribute"/>, else the one with the most parameters.
    /// </summary>
    internal class UnityTwoConstructorSelection : Inner.Extension.UnityContainerExtension
    {
        protected override void Initialize()
        {
            var processor = ((IEnumerable<Inner.Processors.MemberProcessor>)Context.BuildPlanStrategies)
                .OfType<Inner.Processors.ConstructorProcessor>()
                .First();
            processor.SelectMethod = (type, constructors) => Select(constructors);
        }

        private static object Select(ConstructorInfo[] constructors)
        {
            return constructors.FirstOrDefault(c => c.IsDefined(typeof(InjectionConstructorAttribute), true))
                   ?? constructors.OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
        }
    }
}
