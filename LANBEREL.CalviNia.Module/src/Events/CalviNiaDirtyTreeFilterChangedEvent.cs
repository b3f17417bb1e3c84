/*
 * Prism event publishing a CalviNiaFilterChangedArg; it adds no members.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.CalviNia.Module.Events
{
    internal class CalviNiaDirtyTreeFilterChangedEvent : CompositePresentationEvent<CalviNiaFilterChangedArg>
    {
    }
}
