/*
 * Converts between an IMessage and a MIME message in both directions. ToMime builds one main
 * entity from the message: sender, reply-to and recipient mailboxes, subject, date and MIME
 * version. It then makes that entity either a Base64 file attachment or a text body, depending on
 * whether a file name is set. FromMime copies headers back into an existing message, takes only
 * the first mailbox of From and To, and fills the body text only when the MIME has no attachments.
 * The class has no fields, so one instance can serve any number of calls.
 */
using System;
using TORDALOR.Net.MIME;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Стратегия для работы с MIME-сообщениями
    /// </summary>
    public class MessageMimeStrategy : IMessageMimeStrategy
    {
        /// <summary>
        /// Конструктор MessageMimeStrategy
        /// </summary>
        public MessageMimeStrategy() { }

        /// <summary>
        /// Дает MIME-представление объекта IMessage
        /// </summary>
        /// <param name="message">Объект для обработки</param>
        /// <returns>MIME-представление объекта IMessage </returns>
        public Mime ToMime(IMessage message)
        {
            var result = new Mime(false);

            result.MainEntity.From = new AddressList();
            result.MainEntity.From.Add(new MailboxAddress(message.FromName, message.FromMail));
            result.MainEntity.ReplyTo = new AddressList();
            // ReplyTo repeats the sender, so a reply goes back to FromMail.
            result.MainEntity.ReplyTo.Add(new MailboxAddress(message.FromName, message.FromMail));
            result.MainEntity.To = new AddressList();
            result.MainEntity.To.Add(new MailboxAddress(message.ToName, message.ToMail));
            result.MainEntity.Subject = message.Subject;
            result.MainEntity.Date = message.CreateDate;
            result.MainEntity.MimeVersion = "1.0";


            if (message.XMessageID != null)
            {
                result.MainEntity.XMessageID = message.XMessageID;
            }

            // A non-empty file name makes the whole message an attachment, and BodyText is not
            // written in that case. The same name goes into both the Content-Type name and the
            // disposition file name.
            if (!string.IsNullOrEmpty(message.ContentDispositionFileName))
            {
                //Прикладываем файл

                result.MainEntity.ContentType = MediaType_enum.Application_octet_stream;
                result.MainEntity.ContentType_Name = message.ContentDispositionFileName;
                result.MainEntity.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                result.MainEntity.ContentDisposition = ContentDisposition_enum.Attachment;
                result.MainEntity.ContentDisposition_FileName = message.ContentDispositionFileName;
            }
            else
            {
                //Кладем сообщение в тело письма
                result.MainEntity.ContentType = MediaType_enum.Text;
                // The body is declared as Windows-1251. A null BodyText leaves DataText unset.
                result.MainEntity.ContentType_CharSet = "Windows-1251";

                if (message.BodyText != null)
                    result.MainEntity.DataText = message.BodyText;
            }

            return result;
        }

        /// <summary>
        /// Устанавливает свойства MIME в сообщении 
        /// </summary>
        /// <param name="mime">MIME-сообщение</param>
        /// <param name="message">Объект для заполнения</param>
        public void FromMime(Mime mime, IMessage message)
        {
            // The first parsed mailbox supplies mail and name. If none was parsed but RawAddress
            // is non-empty, that raw string becomes both mail and name. With neither, FromMail and
            // FromName keep their previous values.
            if (mime.MainEntity.From.IsNotNull())
            {
                var from = mime.MainEntity.From.Mailboxes;
                if (from.Count > 0)
                {
                    message.FromMail = from[0].EmailAddress;
                    message.FromName = from[0].DisplayName;
                }
                else if (!string.IsNullOrEmpty(mime.MainEntity.From.RawAddress))
                {
                    message.FromMail = mime.MainEntity.From.RawAddress;
                    message.FromName = mime.MainEntity.From.RawAddress;
                }
            }

            // Unlike From, To has no raw-address fallback, so with no parsed mailbox the recipient
            // fields stay unchanged.
            if (mime.MainEntity.To != null)
            {
                var to = mime.MainEntity.To.Mailboxes;
                if (to.Count > 0)
                {
                    message.ToMail = to[0].EmailAddress;
                    message.ToName = to[0].DisplayName;
                }
            }

            // Subject and XMessageID are always overwritten with whatever the MIME holds, unlike
            // the fields set under a condition.
            message.Subject = mime.MainEntity.Subject;
            message.XMessageID = mime.MainEntity.XMessageID;


            // When the MIME has any attachments, BodyText keeps its previous value.
            if (mime.Attachments.Count <= 0)
                message.BodyText = mime.MainEntity.DataText;

            // A null file name leaves ContentDispositionFileName as it was instead of clearing it.
            if (mime.MainEntity.ContentDisposition_FileName != null)
                message.ContentDispositionFileName = mime.MainEntity.ContentDisposition_FileName;
        }
    }
}
