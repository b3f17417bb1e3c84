using System;
using System.Linq;
using LANBEREL.Pribevio.Module.Activities;
using Moq;

namespace LANBEREL.Pribevio.Tests
{
    /// <summary>
    /// The activities set that the module registers, made over the services a test gives; every
    /// other service it asks for is a mock.
    /// </summary>
    internal static class PribevioActivities
    {
        public static PribevioActivitiesSet With(params object[] given)
        {
            var constructor = typeof(PribevioActivitiesSet).GetConstructors().Single();
            return (PribevioActivitiesSet)constructor.Invoke(constructor.GetParameters()
                .Select(p => given.FirstOrDefault(p.ParameterType.IsInstanceOfType) ?? Mocked(p.ParameterType)).ToArray());
        }

        private static object Mocked(Type type)
        {
            var mock = (Mock)Activator.CreateInstance(typeof(Mock<>).MakeGenericType(type));
            mock.DefaultValue = DefaultValue.Mock;
            return mock.Object;
        }
    }
}
