/*
 * Declares the address and attachment contracts. An address is a set of string parts with an
 * address type, a foreign-address field and an IsEqual comparison whose rule is left to
 * implementers. An attachment extends the exchange-member contract with a status, a comment and
 * the ids of its connection and contractor.
 */
using System;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    public interface IAddress
    {
        AddressType AddressType { get; set; }

        string Index { get; set; }

        string Region { get; set; }

        string Area { get; set; }

        string City { get; set; }

        string InhabitedLocality { get; set; }

        string Street { get; set; }

        string Home { get; set; }

        string Housing { get; set; }

        string Apartment { get; set; }

        string Country { get; set; }

        string ForeignAddress { get; set; }

        bool IsEqual(IAddress address);
    }

    public interface IAttachment : IEdoExchangeMember
    {
        /// <summary>
        /// Статус вложения
        /// </summary>
        AttachmentStatus AttachmentStatus { get; set; }

        /// <summary>
        /// Идентификатор Подключения
        /// </summary>
        Guid ConnectionIdentifier { get; set; }

        /// <summary>
        /// Идентификатор Контрагента
        /// </summary>
        Guid ContractorIdentifier { get; set; }

        /// <summary>
        /// Комментарий к вложению
        /// </summary>
        String Comment { get; set; }
    }
}
