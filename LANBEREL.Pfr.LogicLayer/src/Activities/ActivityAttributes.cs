using System;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Marks an activity that may run for a long time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class LongRunningActivityAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks an activity whose runs are logged.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public sealed class LoggableActivityAttribute : Attribute
    {
    }
}
