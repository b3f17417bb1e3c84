/*
 * Base message entity shared by stored and proxied messages. It holds mail and tax-exchange header
 * fields, a bit-flag word and two lazily filled streams: the main content from the base class and
 * an archived copy from its own proxy. ToMime builds a MIME object from the header fields and body
 * text, and FromMime copies them back from a parsed MIME object. Subclasses decide how the streams
 * are filled and whether they count as changed.
 */
using System;
using System.IO;
using System.Linq;
using TORDALOR.Net.MIME;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Common;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
    public abstract class AbstractMessage : BaseContentEntity, IMessage
    {
        /// <summary>
        /// Holds the archived stream, filled by the delegate given to the constructor, separately
        /// from the main content managed by the base class.
        /// </summary>
        protected readonly IContentProxy _archiveContentProxy;

        public AbstractMessage(Action<Stream> fillContentAction, Action<Stream> fillArchiveContentAction) : base(fillContentAction)
        {
            _archiveContentProxy = new ContentProxy(fillArchiveContentAction);
        }

        public IConnection RelatedConnection { get; set; }
        public IMessage TopMessage { get; set; }
        public string Subject { get; set; }
        public Direction Direction { get; set; }
        public string FromName { get; set; }
        public string FromEmail { get; set; }
        /// <summary>
        /// Сертификат, которым был подписан транспортный контейнер (если есть), иначе сертификат документа
        /// </summary>
        public string FromThumbprint { get; set; }
        public string ToName { get; set; }
        public string ToEmail { get; set; }
        public string ToThumbprint { get; set; }
        public DateTime Date { get; set; }
        public string BodyText { get; set; }
        public string MessageID { get; set; }
        public string XMessageID { get; set; }
        public string ContentDisposition_FileName { get; set; }
        //tax fields
        public string XTaxSender { get; set; }
        public string XTaxReceiver { get; set; }
        public string XTaxType { get; set; }
        public string XTaxSystem { get; set; }
        public bool Viewed { get; set; }
        public string XTaxCode { get; set; }
        public Int32 Flags { get; set; }

        /// <summary>
        /// Rewinds and truncates the main stream to zero length in place, so the stream must
        /// support seeking and SetLength.
        /// </summary>
        public void ClearContent()
        {
            Content.Position = 0;
            Content.SetLength(0);
        }

        public Stream ArchivedContent
        {
            get => _archiveContentProxy.Stream;
        }

        /// <summary>
        /// Follows the archive proxy's IsContentLoaded flag; MessageEntity overrides this to always
        /// report true.
        /// </summary>
        public virtual bool IsArchiveContentChanged => _archiveContentProxy.IsContentLoaded;

        public void ClearArchivedContent()
        {
            ArchivedContent.Position = 0;
            ArchivedContent.SetLength(0);
        }

        /// <summary>
        /// Sets or clears every bit of the mask in Flags. For example, Flags 5 with mask 2 set
        /// gives 7, and Flags 7 with mask 4 cleared gives 3.
        /// </summary>
        public void SetFlags(MessageFlags flags, bool set)
        {
            if (set)
            {
                Flags |= (int)flags;
            }
            else
            {
                Flags &= ~(int)flags;
            }
        }

        /// <summary>
        /// With all true, every bit of the mask must be present; otherwise any one bit suffices.
        /// For Flags 5 and mask 3, 5 &amp; 3 is 1, so all gives false and any gives true. A zero
        /// mask gives true with all and false without it.
        /// </summary>
        public bool GetFlags(MessageFlags flags, bool all)
        {
            if (all)
            {
                return (Flags & ((int)flags)) == ((int)flags);
            }
            return (Flags & ((int)flags)) != default;
        }


        /// <summary>
        /// Builds headers and plain body text only; neither Content nor ArchivedContent is written
        /// into the MIME. From and ReplyTo are always created, but stay empty unless both FromName
        /// and FromEmail are set. To carries only ToEmail, without ToName.
        /// </summary>
        public Mime ToMime()
        {
            var mime = new Mime(false);
            var entity = mime.MainEntity;
            entity.From = new AddressList();
            entity.ReplyTo = new AddressList();
            if (FromName != null && FromEmail != null)
            {
                entity.From.Add(new MailboxAddress(FromName, FromEmail));
                entity.ReplyTo.Add(new MailboxAddress(FromName, FromEmail));
            }
            entity.To = new AddressList();
            if (ToEmail != null)  entity.To.Add(new MailboxAddress(ToEmail));
            entity.Subject = Subject;
            entity.Date = Date;
            // Version: 1.0
            entity.MimeVersion = "1.0";
            // X-Tax*
            if (XTaxSender != null) entity.XTaxSender = XTaxSender; ;
            if (XTaxReceiver != null) entity.XTaxReceiver = (XTaxReceiver);
            if (XTaxType != null) entity.XTaxType = (XTaxType);
            if (XTaxSystem != null) entity.XTaxSystem = (XTaxSystem);
            if (MessageID != null) entity.MessageID = MessageID;
            if (XMessageID != null) entity.XMessageID = (XMessageID);
            // A non-empty file name makes the message a base64 octet-stream attachment with that
            // name. Otherwise it is Windows-1251 text carrying BodyText, if set.
            if (!string.IsNullOrEmpty(ContentDisposition_FileName))
            {
                entity.ContentType = MediaType_enum.Application_octet_stream;
                entity.ContentType_Name = ContentDisposition_FileName;
                entity.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                entity.ContentDisposition = ContentDisposition_enum.Attachment;
                entity.ContentDisposition_FileName = ContentDisposition_FileName;
            } else
            {
                entity.ContentType = MediaType_enum.Text;
                entity.ContentType_CharSet = "Windows-1251";
                if (BodyText != null) entity.DataText = BodyText;
            }
            // X-Tax-Version is written only together with X-Tax-Code, and its value is fixed.
            if (XTaxCode != null)
            {
                entity["X-Tax-Code"] = XTaxCode;
                entity["X-Tax-Version"] = "ФНС:1.0";
            }
            //косяки нашей отправки введём в совместимый вид:
            entity["X-Preprocess-Commands"] = "fixFromTo";
            return mime;
        }

        /// <summary>
        /// Reads back what ToMime writes, using only the first mailbox of From and To. Subject,
        /// message IDs and tax headers are overwritten even when the MIME lacks them, while the
        /// file name is kept unless the MIME supplies one. Date, Direction, Flags and thumbprints
        /// are left unchanged.
        /// </summary>
        public void FromMime(Mime mime)
        {
            if (mime.MainEntity.From != null)
            {
                var boxes = mime.MainEntity.From.Mailboxes;
                if (boxes.Count > 0)
                {
                    this.FromEmail = boxes[0].EmailAddress;
                    this.FromName = boxes[0].DisplayName;
                }
            }
            if (mime.MainEntity.To != null)
            {
                var boxes = mime.MainEntity.To.Mailboxes;
                if (boxes.Count() > 0)
                {
                    this.ToEmail = boxes[0].EmailAddress;
                    this.ToName = boxes[0].DisplayName;
                }
            }
            this.Subject = mime.MainEntity.Subject;
            // BodyText is taken only when the MIME has no attachments; otherwise its previous
            // value remains.
            if (mime.Attachments.Count <= 0) this.BodyText = mime.MainEntity.DataText;
            // attachment file name
            if (mime.MainEntity.ContentDisposition_FileName != null) this.ContentDisposition_FileName = mime.MainEntity.ContentDisposition_FileName;
            this.MessageID = mime.MainEntity.MessageID;
            this.XMessageID = mime.MainEntity.XMessageID;
            // XTax*
            this.XTaxSender = mime.MainEntity.XTaxSender;
            this.XTaxReceiver = mime.MainEntity.XTaxReceiver;
            this.XTaxSystem = mime.MainEntity.XTaxSystem;
            this.XTaxType = mime.MainEntity.XTaxType;
            this.XTaxCode = mime.MainEntity["X-Tax-Code"];
        }
    }
}
