using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// The drafts list filter changed.
    /// </summary>
    public class TaxDirtyDocumentsFilterChangedEvent : CompositePresentationEvent<TaxDirtyFilterChangedArg>
    {
    }
}
