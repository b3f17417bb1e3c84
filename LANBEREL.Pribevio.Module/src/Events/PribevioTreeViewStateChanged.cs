using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.Repository.Enums;

namespace LANBEREL.Pribevio.Module.Events
{
    /// <summary>
    /// Tells that the selected node of the navigation tree changed.
    /// </summary>
    public class PribevioTreeViewStateChanged : CompositePresentationEvent<NavigationTreeNodes>
    {
    }
}
