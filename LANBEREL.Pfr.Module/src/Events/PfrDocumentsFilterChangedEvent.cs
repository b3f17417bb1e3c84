/*
 * Prism event with a FilterChangedArg payload, the same type as NavigationTreeChangedFilter. Being
 * a separate event type keeps the two subscriber lists apart.
 */
using LANBEREL.Pfr.Module.Filters;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pfr.Module.Events
{
    internal class PfrDocumentsFilterChangedEvent:CompositePresentationEvent<FilterChangedArg>
    {

    }
}
