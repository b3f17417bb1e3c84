/*
 * Prism event with the same PfrDirtyFilterChangedArg payload as
 * PfrDirtyDocumentsFilterChangedEvent, kept as its own type so it has its own subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pfr.Module.Events
{
    internal class PfrDirtyTreeFilterChangedEvent : CompositePresentationEvent<PfrDirtyFilterChangedArg>
    {
        
    }
}
