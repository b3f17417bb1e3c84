using System;

namespace LANBEREL.Repository.IntroduceResolvers
{
    /// <summary>
    /// Помечает класс, зависимости которого передаются ему контейнером через конструктор.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class IntroduceDependencyAttribute : Attribute
    {
    }
}
