/*
 * Prism event publishing CalviNiaFilterChangedArg, separate from the other events using that
 * payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.CalviNia.Module.Events
{
    internal class CalviNiaDocumentsFilterChangedEvent : CompositePresentationEvent<CalviNiaFilterChangedArg>
    {
    }
}
