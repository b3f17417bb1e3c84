/*
 * Prism event for navigation-tree changes; it reuses the filter-changed argument type.
 */
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Fsrar.Module.Events
{
    class NavigationTreeChangedEvent: CompositePresentationEvent<FsrarDocumentsFilterChangedEventArg>
    {
        
    }
}
