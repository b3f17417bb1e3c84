/*
 * Base for attachment entities. It adds an attachment status, a comment, and the identifiers of
 * the attachment's connection and contractor to the shared exchange-member data, and passes the
 * content callback on to that base.
 */
using System;
using System.IO;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    internal abstract class AbstractAttachmentEntity : EdoExchangeMember, IAttachment
    {
        public AbstractAttachmentEntity(Action<Stream> fillContentAction) : base(fillContentAction)
        {
        }

        public Enums.AttachmentStatus AttachmentStatus { get; set; }

        public String Comment { get; set; }

        public Guid ConnectionIdentifier { get; set; }

        public Guid ContractorIdentifier { get; set; }
    }
}
