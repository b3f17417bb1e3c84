/*
 * Prism event with a FilterChangedArg payload; it declares no members of its own.
 */
using LANBEREL.Pfr.Module.Filters;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pfr.Module.Events
{
    public class NavigationTreeChangedFilter : CompositePresentationEvent<FilterChangedArg>
    {

    }
}
