using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// событие пересчета счетчиков для дерева
    /// </summary>
    public class TreesCountersRecalsEvent : CompositePresentationEvent<TreesCountersRecalsEvent>
    {
    }
}
