/*
 * Describes a transfer entity with stored content: direction, date, sender and recipient
 * addresses, a remote numeric id, a connection identifier and an optional related message
 * identifier.
 */
using System;

using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Сущность "Передача"
    /// </summary>
    public interface ITransfer : IContentEntity
    {
        Guid? RelatedMessageIdentifier { get; set; }
        
        Guid ConnectionIdentifier { get; set; }

        void ClearConetnt();

        Direction Direction { get; set; }

        DateTime Date { get; set; }

        string SenderEmail { get; set; }

        string RecipientEmail { get; set; }

        long RemoteTransferId { get; set; }
    }
}
