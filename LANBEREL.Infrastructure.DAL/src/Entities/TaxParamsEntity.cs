/*
 * Holds a company's chosen tax regimes as three enum sequences and turns them into a TaxSystem,
 * which keeps them as lists it can add to, remove from and clear. TaxParamsEntity stores each
 * sequence exactly as assigned; CreateTaxSystem copies all three into a fresh TaxSystem through
 * its Add methods, which skip values the list already holds. CreateEmptyTaxParams replaces the
 * sequences with a default of one value each, while TaxSystem.FillEmptyTaxSystem appends the same
 * defaults to whatever is already present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class TaxParamsEntity : BaseEntity, ITaxParams
    {
        /// <summary>
        /// Setters keep the caller's sequence object itself; assigning null makes CreateTaxSystem
        /// throw from ToArray.
        /// </summary>
        private IEnumerable<TaxationSystemEnum> _taxSystemTypes;
        private IEnumerable<OtherTaxesEnum> _otherTaxesTypes;
        private IEnumerable<NDSEnum> _NDSTaxesTypes;
        private Guid _companyIdentifier;

        /// <summary>
        /// Starts with empty lists, so CreateTaxSystem on a new entity yields a TaxSystem with
        /// every list empty.
        /// </summary>
        public TaxParamsEntity()
        {
            _taxSystemTypes = new List<TaxationSystemEnum>();
            _otherTaxesTypes = new List<OtherTaxesEnum>();
            _NDSTaxesTypes = new List<NDSEnum>();
        }

        #region TaxParams implementation

        public IEnumerable<TaxationSystemEnum> TaxSystemTypes
        {
            get { return _taxSystemTypes; }
            set { _taxSystemTypes = value; }
        }

        public IEnumerable<OtherTaxesEnum> OtherTaxesTypes
        {
            get { return _otherTaxesTypes; }
            set { _otherTaxesTypes = value; }
        }

        public IEnumerable<NDSEnum> NDSTaxesTypes
        {
            get { return _NDSTaxesTypes; }
            set { _NDSTaxesTypes = value; }
        }

        /// <summary>
        /// Builds a new TaxSystem on every call, so later edits to the result never reach this
        /// entity. TaxpayerType is not filled from anything here and stays empty.
        /// </summary>
        public ITaxSystem CreateTaxSystem()
        {
            // Held as ITaxSystem but cast back to TaxSystem for the Add calls below.
            ITaxSystem system = new TaxSystem();
            ((TaxSystem)system).AddNDSTax(NDSTaxesTypes.ToArray());
            ((TaxSystem)system).AddOtherTax(OtherTaxesTypes.ToArray());
            ((TaxSystem)system).AddTaxationSystems(TaxSystemTypes.ToArray());
            return system;
        }

        public Guid CompanyIdentifier
        {
            get { return _companyIdentifier; }
            set { _companyIdentifier = value; }
        }

        /// <summary>
        /// Replaces all three sequences with the default set: NDSEnum.None, Transport and
        /// Overall. These are the same values as TaxSystem.FillEmptyTaxSystem, so keep both in
        /// step.
        /// </summary>
        public void CreateEmptyTaxParams()
        {
            var ndsTypes = new List<NDSEnum>();
            ndsTypes.Add(NDSEnum.None);

            var otherTaxesTypes = new List<OtherTaxesEnum>();
            otherTaxesTypes.Add(OtherTaxesEnum.Transport);

            var taxSystemTypes = new List<TaxationSystemEnum>();
            taxSystemTypes.Add(TaxationSystemEnum.Overall);

            // Fresh lists are assigned rather than the old ones cleared, so any list a caller
            // passed to the setters earlier is left unchanged.
            NDSTaxesTypes = ndsTypes;
            OtherTaxesTypes = otherTaxesTypes;
            TaxSystemTypes = taxSystemTypes;
        }

        #endregion
    }

    /// <summary>
    /// Four independent lists: each Add appends only values not yet present, each Remove drops
    /// every occurrence of the given values, and each Clear empties just its own list.
    /// </summary>
    public class TaxSystem : ITaxSystem
    {
        private List<TaxpayerTypeEnum> _taxpayerType;
        private List<TaxationSystemEnum> _taxationSystem;
        private List<OtherTaxesEnum> _otherTaxes;
        private List<NDSEnum> _ndsTaxes;

        public TaxSystem()
        {
            _taxpayerType = new List<TaxpayerTypeEnum>();
            _taxationSystem = new List<TaxationSystemEnum>();
            _otherTaxes = new List<OtherTaxesEnum>();
            _ndsTaxes = new List<NDSEnum>();
        }

        /// <summary>
        /// Returns a view of the live list, so later Add or Remove calls show up in sequences
        /// already handed out.
        /// </summary>
        public IEnumerable<TaxpayerTypeEnum> TaxpayerType
        {
            get { return _taxpayerType.AsEnumerable(); }
        }

        public IEnumerable<TaxationSystemEnum> TaxationSystem
        {
            get { return _taxationSystem.AsEnumerable(); }
        }

        public IEnumerable<OtherTaxesEnum> OtherTaxes
        {
            get { return _otherTaxes.AsEnumerable(); }
        }

        public IEnumerable<NDSEnum> NdsTaxes
        {
            get { return _ndsTaxes.AsEnumerable(); }
        }

        /// <summary>
        /// Filters against the current list before appending, so repeated calls keep each value
        /// once. Example: list {A}, AddTaxPayers(A, B) appends only B, giving {A, B}.
        /// </summary>
        public void AddTaxPayers(params TaxpayerTypeEnum[] payers)
        {
            var notContain = payers.Where(e => !_taxpayerType.Contains(e));
            _taxpayerType.AddRange(notContain);
        }

        /// <summary>
        /// Removes every matching entry; values not in the list are ignored, and an empty argument
        /// list changes nothing.
        /// </summary>
        public void RemoveTaxPayers(params TaxpayerTypeEnum[] payers)
        {
            _taxpayerType.RemoveAll(e => payers.Contains(e));
        }

        public void ClearTaxPayers()
        {
            _taxpayerType.Clear();
        }

        /// <summary>
        /// Same skip-if-present rule as AddTaxPayers.
        /// </summary>
        public void AddTaxationSystems(params TaxationSystemEnum[] systems)
        {
            var notContain = systems.Where(e => !_taxationSystem.Contains(e));
            _taxationSystem.AddRange(notContain);
        }

        /// <summary>
        /// Removes all occurrences of each given system.
        /// </summary>
        public void RemoveTaxationSystems(params TaxationSystemEnum[] systems)
        {
            _taxationSystem.RemoveAll(e => systems.Contains(e));
        }

        public void ClearTaxationSystems()
        {
            _taxationSystem.Clear();
        }

        /// <summary>
        /// Same skip-if-present rule as AddTaxPayers.
        /// </summary>
        public void AddOtherTax(params OtherTaxesEnum[] taxes)
        {
            var notContain = taxes.Where(e => !_otherTaxes.Contains(e));
            _otherTaxes.AddRange(notContain);
        }

        public void RemoveOtherTax(params OtherTaxesEnum[] taxes)
        {
            _otherTaxes.RemoveAll(e => taxes.Contains(e));
        }

        public void ClearOtherTax()
        {
            _otherTaxes.Clear();
        }

        /// <summary>
        /// Same skip-if-present rule; CreateTaxSystem relies on it when copying NDSTaxesTypes.
        /// </summary>
        public void AddNDSTax(params NDSEnum[] taxes)
        {
            var notContain = taxes.Where(e => !_ndsTaxes.Contains(e));
            _ndsTaxes.AddRange(notContain);
        }

        public void RemoveNDSTax(params NDSEnum[] taxes)
        {
            _ndsTaxes.RemoveAll(e => taxes.Contains(e));
        }

        public void ClearNDSTax()
        {
            _ndsTaxes.Clear();
        }

        /// <summary>
        /// Appends rather than replaces: entries already present stay, and each default is added
        /// only if missing. Example: NdsTaxes {X} becomes {X, None}. TaxpayerType is not touched.
        /// </summary>
        public void FillEmptyTaxSystem()
        {
            AddNDSTax(NDSEnum.None);
            AddOtherTax(OtherTaxesEnum.Transport);
            AddTaxationSystems(TaxationSystemEnum.Overall);
        }
    }
}
