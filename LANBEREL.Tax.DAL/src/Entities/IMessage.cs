/*
 * Describes an e-mail message entity with sender and recipient details, tax-specific header
 * values, bit flags and a separate archived content stream. It converts to and from the Mime type
 * of the referenced MIME library. A message can point to a parent through TopMessage and to its
 * connection through RelatedConnection.
 */
using TORDALOR.Net.MIME;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using System;
using System.IO;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Сущность "Сообщение электронной почты"
    /// </summary>
    public interface IMessage : IContentEntity
    {
        IConnection RelatedConnection { get; set; }
      
        IMessage TopMessage { get; set; }

        string Subject { get; set; }

        Direction Direction { get; set; }

        string FromName { get; set; }

        string FromEmail { get; set; }

        string FromThumbprint { get; set; }


        string ToName { get; set; }

        string ToEmail { get; set; }

        string ToThumbprint { get; set; }


        DateTime Date { get; set; }

        string BodyText { get; set; }


        string MessageID { get; set; }

        string XMessageID { get; set; }

        string ContentDisposition_FileName { get; set; }

        string XTaxSender { get; set; }

        string XTaxReceiver { get; set; }

        string XTaxType { get; set; }

        string XTaxSystem { get; set; }

        bool Viewed { get; set; }

        string XTaxCode { get; set; }

        /// <summary>
        /// Flags is an int; SetFlags and GetFlags work on it through MessageFlags values, and
        /// GetFlags defaults all to true.
        /// </summary>
        int Flags { get; set; }

        void ClearContent();

        Stream ArchivedContent { get; }

        void ClearArchivedContent();

        bool IsArchiveContentChanged { get; }

        void SetFlags(MessageFlags flags, bool set);

        bool GetFlags(MessageFlags flags, bool all = true);

        /// <summary>
        /// ToMime and FromMime convert between this entity and the library's Mime type in each
        /// direction.
        /// </summary>
        Mime ToMime();

        void FromMime(Mime mime);
    }
}
