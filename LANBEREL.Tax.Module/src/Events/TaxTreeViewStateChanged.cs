using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.Repository.Enums;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// The navigation tree moved to another kind of node.
    /// </summary>
    public class TaxTreeViewStateChanged : CompositePresentationEvent<NavigationTreeNodes>
    {
    }
}
