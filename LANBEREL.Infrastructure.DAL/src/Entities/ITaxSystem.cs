/*
 * Declares an editable selection of taxes in three independent groups: taxation systems, other
 * taxes and VAT modes. Each group has its own add, remove and clear methods and a read-only
 * enumerable.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface ITaxSystem
    {
        /// <summary>
        /// Because the parameter is params, callers may pass any number of values, including none,
        /// which arrives as an empty array.
        /// </summary>
        void AddTaxationSystems(params TaxationSystemEnum[] systems);
        void RemoveTaxationSystems(params TaxationSystemEnum[] systems);
        void ClearTaxationSystems();
        void AddOtherTax(params OtherTaxesEnum[] taxes);
        void RemoveOtherTax(params OtherTaxesEnum[] taxes);
        void ClearOtherTax();
        void AddNDSTax(params NDSEnum[] taxes);
        void RemoveNDSTax(params NDSEnum[] taxes);
        void ClearNDSTax();
        void FillEmptyTaxSystem();

        IEnumerable<TaxationSystemEnum> TaxationSystem { get; }
        IEnumerable<OtherTaxesEnum> OtherTaxes { get; }
        IEnumerable<NDSEnum> NdsTaxes { get; }
    }
}
