using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Request to create a notice of inability to submit documents for a demand attachment.
    /// </summary>
    public class CreateImpossibilityPresentationEvent : CompositePresentationEvent<CreateImpossibilityPresentationEvent>
    {
        public string AttachmentName { get; set; }

        public bool NeedOpenAfterCreation { get; set; }

        public string InitialDocumentIdentifier { get; set; }

        public string InitialDocumentCreationDate { get; set; }

        public string InitialDocumentDocNumber { get; set; }
    }
}
