using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.Module.Events
{
    /// <summary>
    /// Hands an attachments editor the document, the attachments to edit and the action to run after saving.
    /// </summary>
    public class SetDocumentForAttachmentsEvent : CompositePresentationEvent<SetDocumentForAttachmentsEvent>
    {
        public IDocument Document { get; set; }

        public List<IAttachment> AttachmentsForEdit { get; set; }

        public Action Continuation { get; set; }

        public ViewMode ViewMode { get; set; }

        public AttachmentType ChoisedAttachType { get; set; }
    }
}
