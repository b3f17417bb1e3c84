using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// The navigation tree chose the drafts node: same payload as TaxDirtyDocumentsFilterChangedEvent.
    /// </summary>
    public class TaxDirtyTreeFilterChangedEvent : CompositePresentationEvent<TaxDirtyFilterChangedArg>
    {
    }
}
