using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Opens a document in the document view.
    /// </summary>
    internal class ViewDocumentEvent : CompositePresentationEvent<ViewDocumentEventArg>
    {
    }
}
