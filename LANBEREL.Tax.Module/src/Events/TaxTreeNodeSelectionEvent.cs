using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Selection (or update) of a node in the navigation tree.
    /// </summary>
    internal class TaxTreeNodeSelectionEvent : CompositePresentationEvent<TaxTreeNodeSelectionArg>
    {
    }
}
