using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// The navigation tree chose another node: same payload as TaxDocumentsFilterChangedEvent.
    /// </summary>
    public class NavigationTreeChangedFilter : CompositePresentationEvent<TaxFilterChangedEventArg>
    {
    }
}
