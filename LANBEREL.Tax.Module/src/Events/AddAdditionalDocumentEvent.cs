using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Opens the additional document editor for a new attachment.
    /// </summary>
    internal class AddAdditionalDocumentEvent : CompositePresentationEvent<AddAdditionalDocumentEventArg>
    {
    }
}
