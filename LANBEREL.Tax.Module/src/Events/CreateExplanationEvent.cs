using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Request to create an explanations document for a demand attachment.
    /// </summary>
    public class CreateExplanationEvent : CompositePresentationEvent<CreateExplanationEvent>
    {
        public string AttachmentName { get; set; }

        public bool NeedOpenAfterCreation { get; set; }

        public string InitialDocumentIdentifier { get; set; }
    }
}
