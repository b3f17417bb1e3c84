/*
 * Base for document entities. On top of the exchange-member data it holds links to a connection
 * and a contracting party, a related message id and several flags. It also owns an in-memory
 * attachment list; attachments can be created from metadata or added ready-made, and are removed
 * by reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    internal abstract class AbstractDocument : EdoExchangeMember, IDocument
    {
        protected List<IAttachment> _attachments;

        public AbstractDocument(Action<Stream> fillContentAction)
            : base(fillContentAction)
        {
            _attachments = new List<IAttachment>();
        }

        public Guid? RelatedMessageIdentifier { get; set; }

        public IConnection Connection { get; set; }

        public IContractingParty AssociateContractingParty { get; set; }

        public bool IsDeleted { get; set; }

        public bool IsSigned { get; set; }

        public bool IsUnload { get; set; }

        public IEnumerable<IAttachment> Attachments
        {
            get
            {
                return _attachments;
            }
        }

        public IAttachment AddAttachment(string name, string originalName, string description, DateTime creationDate, Boolean IsViewed=false)
        {
            // Each new attachment gets a fresh Guid and the None status. Its Type is always
            // Attachment, whatever the document's own Type is.
            IAttachment attachment = new AttachmentEntity()
            {
                Identifier = Guid.NewGuid(),
                Name = name,
                OriginalName = originalName,
                Description = description,
                CreationDate = creationDate,
                Type = DocumentType.Attachment,
                IsViewed = IsViewed,
                AttachmentStatus = Enums.AttachmentStatus.None,
            };
            // Connection and contractor ids are copied only if those links are already set at this
            // moment. Attachments created earlier are not updated when the links are set later,
            // and unset ids stay at Guid.Empty.
            if (Connection != null)
                attachment.ConnectionIdentifier = Connection.Identifier;
            if (AssociateContractingParty != null)
                attachment.ContractorIdentifier = AssociateContractingParty.Identifier;
            _attachments.Add(attachment);
            return attachment;
        }

        /// <summary>
        /// Adds the given attachment as it is: no ids are filled in and duplicates are not checked.
        /// </summary>
        public void AddAttachment(IAttachment attach)
        {
            _attachments.Add(attach);
        }

        /// <summary>
        /// List.Remove uses the attachment's equality and removes only the first match; an
        /// attachment that is not in the list is ignored.
        /// </summary>
        public void DeleteAttachment(IAttachment attachment)
        {
            _attachments.Remove(attachment);
        }
    }
}
