using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Request to create a letter in reply to a demand attachment.
    /// </summary>
    public class RequestCreateEvent : CompositePresentationEvent<RequestCreateEvent>
    {
        public string AttachmentName { get; set; }

        public string InitialDocumentIdentifier { get; set; }

        public string InitialDocumentCreationDate { get; set; }

        public string InitialDocumentDocNumber { get; set; }
    }
}
