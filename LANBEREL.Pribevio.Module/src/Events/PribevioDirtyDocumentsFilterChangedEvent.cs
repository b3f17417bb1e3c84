using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// Raised with the filter for the unsent documents list.
    /// </summary>
    public class PribevioDirtyDocumentsFilterChangedEvent : CompositePresentationEvent<PribevioDirtyFilterChangedArg>
    {
    }
}
