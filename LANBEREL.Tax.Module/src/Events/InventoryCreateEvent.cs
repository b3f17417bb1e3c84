using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.LogicLayer.Enums;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Request to create an inventory draft for an attachment or a document.
    /// </summary>
    public class InventoryCreateEvent : CompositePresentationEvent<InventoryCreateEvent>
    {
        public string AttachmentName { get; set; }

        public InventoryType InventoryType { get; set; }

        public bool NeedOpenAfterCreation { get; set; }

        public string InitialDocumentIdentifier { get; set; }

        public string InitialDocumentCreationDate { get; set; }

        public string InitialDocumentDocNumber { get; set; }
    }
}
