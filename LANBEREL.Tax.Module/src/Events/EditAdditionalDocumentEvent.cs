using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Opens the additional document editor for an existing attachment.
    /// </summary>
    internal class EditAdditionalDocumentEvent : CompositePresentationEvent<EditAdditionalDocumentEventArg>
    {
    }
}
