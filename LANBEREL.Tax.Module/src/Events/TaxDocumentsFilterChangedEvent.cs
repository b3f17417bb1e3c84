using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// The documents list filter changed (tree query joined with the filter panel criteria).
    /// </summary>
    public class TaxDocumentsFilterChangedEvent : CompositePresentationEvent<TaxFilterChangedEventArg>
    {
    }
}
