/*
 * Prism event publishing a CalviNiaTreeNodeSelectionArg to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.CalviNia.Module.Events
{
    internal class CalviNiaTreeNodeSelectionEvent : CompositePresentationEvent<CalviNiaTreeNodeSelectionArg>
    {
    }
}
