/*
 * Activity base that adds a module tag and a count of newly received messages, which subclasses
 * supply.
 */
using LANBEREL.Repository.Enums;

namespace LANBEREL.Repository.Activities
{
    public abstract class ActivityWithStatistic : Activity
    {
        public ModuleType module;
        public abstract int CountNewRecievedMessage { get; }
    }
}
