using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// A document was selected in a list.
    /// </summary>
    public class TaxDocumentSelectedEvent : CompositePresentationEvent<IDocument>
    {
    }
}
