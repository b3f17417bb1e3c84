using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Переход к списку требований
    /// </summary>
    public class GoToRequirementsEvent : CompositePresentationEvent<object>
    {
    }
}
