/*
 * Declares the tax parameters kept for one company, which is identified by a Guid. It holds three
 * enum collections: taxation systems, other taxes and VAT (NDS) modes. It can produce an
 * ITaxSystem and can create empty parameters.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface ITaxParams : IEntity
    {
        /// <summary>
        /// Системы налогообложения.
        /// </summary>
        IEnumerable<TaxationSystemEnum> TaxSystemTypes { get; set; }

        /// <summary>
        /// Прочие налоги.
        /// </summary>
        IEnumerable<OtherTaxesEnum> OtherTaxesTypes { get; set; }

        /// <summary>
        /// Система налогообложения по НДС.
        /// </summary>
        IEnumerable<NDSEnum> NDSTaxesTypes { get; set; }

        /// <summary>
        /// Returns an ITaxSystem, whose add, remove and clear methods work on each tax group
        /// separately.
        /// </summary>
        ITaxSystem CreateTaxSystem();

        void CreateEmptyTaxParams();

        Guid CompanyIdentifier { get; set; }
    }
}
