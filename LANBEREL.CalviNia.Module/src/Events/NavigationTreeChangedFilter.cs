/*
 * Public Prism event publishing a CalviNiaFilterChangedArg; it declares nothing further.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.CalviNia.Module.Events
{
    public class NavigationTreeChangedFilter : CompositePresentationEvent<CalviNiaFilterChangedArg>
    {
    }
}
