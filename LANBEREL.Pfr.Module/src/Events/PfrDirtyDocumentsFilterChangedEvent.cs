/*
 * Prism event with a PfrDirtyFilterChangedArg payload. Because Prism keys events by type, its
 * subscribers are separate from those of PfrDirtyTreeFilterChangedEvent.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pfr.Module.Events
{
    internal class PfrDirtyDocumentsFilterChangedEvent : CompositePresentationEvent<PfrDirtyFilterChangedArg>
    {
        
    }
}
