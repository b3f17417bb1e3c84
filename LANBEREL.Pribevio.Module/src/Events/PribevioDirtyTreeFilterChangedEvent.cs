using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// Raised by the navigation tree when the unsent documents node is chosen.
    /// </summary>
    public class PribevioDirtyTreeFilterChangedEvent : CompositePresentationEvent<PribevioDirtyFilterChangedArg>
    {
    }
}
