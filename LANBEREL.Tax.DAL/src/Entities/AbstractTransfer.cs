/*
 * Base transfer entity recording direction, date, sender, recipient, remote ID and the owning
 * connection's identifier, with content filled through the base content proxy.
 */
using System;
using System.IO;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Common;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
    public abstract class AbstractTransfer : BaseContentEntity, ITransfer
    {
        public AbstractTransfer(Action<Stream> fillContentAction) : base(fillContentAction)
        {
        }

        /// <summary>
        /// Null when the transfer is not tied to a message.
        /// </summary>
        public Guid? RelatedMessageIdentifier { get; set; }

        public Guid ConnectionIdentifier { get; set; }

        /// <summary>
        /// Rewinds and truncates the content stream in place; the stream must support seeking and
        /// SetLength.
        /// </summary>
        public void ClearConetnt()
        {
            Content.Position = 0;
            Content.SetLength(0);
        }

        public Direction Direction { get; set; }
        public DateTime Date { get; set; }
        public string SenderEmail { get; set; }
        public string RecipientEmail { get; set; }
        public long RemoteTransferId { get; set; }
    }
}
