using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Shows a document related to the current exchange.
    /// </summary>
    public class TaxShowRelatedDocumentEvent : CompositePresentationEvent<IDocument>
    {
    }
}
