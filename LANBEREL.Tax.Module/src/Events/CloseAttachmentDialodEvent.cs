using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// An attachments dialog of the document has closed.
    /// </summary>
    public class CloseAttachmentDialodEvent : CompositePresentationEvent<IDocument>
    {
    }
}
