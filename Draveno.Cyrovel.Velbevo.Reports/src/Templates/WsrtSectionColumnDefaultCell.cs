/*
 * Describes a report section cell: a column's default cell and, through the derived
 * WsrtSectionCell, a row's own cell that can override it, plus a list of row cells. Both kinds
 * resolve their section through the virtual OwnerSection: a default cell goes via OwnerColumn and
 * a row cell via OwnerRow. From there they look up the referenced column and dictionaries by the
 * codes read from XML. The owner links are set only by UpdateInternalLinks, so these lazy lookups
 * work only after the column or row linking pass has run.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using Draveno.Cyrovel.Velbevo.DalmeVia;
using System.ComponentModel;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    /// <summary>
    /// Используется для создание дефолтной ячейки у колонки, как у ячейки у строки
    /// </summary>
    [XmlInclude(typeof(WsrtSectionCell))]
    public class WsrtSectionColumnDefaultCell
    {
        #region Fields
        /// <summary>
        /// Caches for the lazy Column, Dictionary and ValidationDictionary getters; each is
        /// re-resolved when its source code or id no longer matches.
        /// </summary>
        protected WsrtSectionColumn _column;
        protected WsrtDictionary _dictionary;
        protected WsrtDictionary _validationDictionary;
        #endregion

        #region Properties

        /// <summary>
        /// template container
        /// </summary>
        [XmlIgnore]
        public WsrtTemplate OwnerTemplate
        {
            get { return OwnerSection.OwnerTemplate; }
        }
        /// <summary>
        /// section container
        /// </summary>
        [XmlIgnore]
        public virtual WsrtSection OwnerSection
        {
            // A default cell reaches its section through the column it belongs to; WsrtSectionCell
            // overrides this to go through its row instead.
            get { return OwnerColumn.OwnerSection; }
        }
        /// <summary>
        /// column container
        /// </summary>
        [XmlIgnore]
        public WsrtSectionColumn OwnerColumn { get; set; }

        /// <summary>
        /// referenced column code
        /// </summary>
        [XmlAttribute("column")]
        public string ColumnCode { get; set; }

        /// <summary>
        /// row container
        /// </summary>
        [XmlIgnore]
        public virtual WsrtSectionRow OwnerRow{ get; set; }

        /// <summary>
        /// referenced column or null, if ColumnCode is empty or null
        /// </summary>
        [XmlIgnore]
        public WsrtSectionColumn Column
        {
            get
            {
                // An empty code clears the cache and yields null. Otherwise the cached column is
                // reused while its Code still equals ColumnCode, so editing ColumnCode triggers a
                // fresh GetByCode on the owning section. A code with no match yields null, and the
                // lookup is repeated on the next read.
                if (string.IsNullOrEmpty(ColumnCode))
                    _column = null;
                else if (_column == null || _column.Code != ColumnCode)
                    _column = OwnerSection.Columns.GetByCode(ColumnCode);
                return _column;
            }
        }

        /// <summary>
        /// referenced dictionary id
        /// </summary>
        [XmlAttribute("dic")]
        public string DictionaryId { get; set; }

        /// <summary>
        /// referenced dictionary or null, if DictionaryId is empty or null
        /// </summary>
        [XmlIgnore]
        public WsrtDictionary Dictionary
        {
            get
            {
                // Same caching as Column, keyed on dictionary Id and looked up in the template's
                // dictionaries; a null result is not remembered, so a missing id is searched again
                // on each read.
                if (string.IsNullOrEmpty(DictionaryId))
                    _dictionary = null;
                else if (_dictionary == null || _dictionary.Id != DictionaryId)
                    _dictionary = OwnerTemplate.Dictionaries.GetById(DictionaryId, true);
                return _dictionary;
            }
        }

        /// <summary>
        /// Cell format.
        /// </summary>
        [XmlAttribute("format")]
        public string Format { get; set; }

        /// <summary>
        /// Default cell value
        /// </summary>
        [XmlAttribute("default")]
        public string DefaultValue { get; set; }

        [XmlAttribute("inputType")]
        public WsrtInputType InputType { get; set; }


        /// <summary>
        /// DefaultValue lets XmlSerializer leave out vldType when it is None, and a missing vldType
        /// stays None from the constructor.
        /// </summary>
        [XmlAttribute("vldType"), DefaultValue(WsrtValidationType.None)]
        public WsrtValidationType ValidationType { get; set; }

        [XmlAttribute("vld")]
        public string ValidationClause { get; set; }

        [XmlIgnore]
        public WsrtDictionary ValidationDictionary
        {
            get
            {
                // The vld clause is read as a dictionary id only for VldApplication with a
                // non-empty clause; when no dictionary has that id, or for any other validation
                // type, the cell's own Dictionary is returned.
                if (ValidationType == WsrtValidationType.VldApplication && !String.IsNullOrEmpty(ValidationClause))
                {
                    if (_validationDictionary == null || _validationDictionary.Id != ValidationClause)
                        _validationDictionary = OwnerTemplate.Dictionaries.GetById(ValidationClause, true);
                    return _validationDictionary ?? Dictionary;
                }

                return Dictionary;
                
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Sets the column link that OwnerSection, and through it Column and Dictionary, depend on.
        /// </summary>
        internal void UpdateInternalLinks(WsrtSectionColumn owner)
        {
            OwnerColumn = owner;
        }
        #endregion

        /// <summary>
        /// Defaults that remain when the XML omits inputType or vldType.
        /// </summary>
        public WsrtSectionColumnDefaultCell()
        {
            InputType = WsrtInputType.Optional;
            ValidationType = WsrtValidationType.None;
        }
    }

    [XmlRoot("cell")]
    public class WsrtSectionCell : WsrtSectionColumnDefaultCell
    {
        #region Properties

        /// <summary>
        /// template container
        /// </summary>
        [XmlIgnore]
        public WsrtTemplate OwnerTemplate
        {
            // Resolves through the overridden OwnerSection, so it needs OwnerRow to be set.
            get { return OwnerSection.OwnerTemplate; }
        }

        /// <summary>
        /// section container
        /// </summary>
        [XmlIgnore]
        public override WsrtSection OwnerSection
        {
            // Row cells take their section from the row, so Column lookups use that section's
            // columns; OwnerColumn is not used on this path.
            get { return OwnerRow.OwnerSection; }
        }

        /// <summary>
        /// row container
        /// </summary>
        [XmlIgnore]
        public override WsrtSectionRow OwnerRow { get; set; }

        /// <summary>
        /// Cell-level condition; the row's isInputCell runs it as a boolean rule and treats the
        /// cell as not input when the rule succeeds.
        /// </summary>
        [XmlAttribute("pr_inp")]
        public string InactiveClause { get; set; }

        #endregion

        #region Methods

        internal void UpdateInternalLinks(WsrtSectionRow owner)
        {
            OwnerRow = owner;
        }

        #endregion
        public WsrtSectionCell()
        {
            InputType = WsrtInputType.Optional;
            ValidationType = WsrtValidationType.None;
        }
    }

    public class WsrtSectionCellList : IEnumerable<WsrtSectionCell>
    {
        private readonly List<WsrtSectionCell> _items = new List<WsrtSectionCell>();

        #region Properties

        /// <summary>
        /// template container
        /// </summary>
        [XmlIgnore]
        public WsrtTemplate OwnerTemplate
        {
            get { return OwnerRow.OwnerTemplate; }
        }
        /// <summary>
        /// row container
        /// </summary>
        [XmlIgnore]
        public WsrtSectionRow OwnerRow { get; set; }
        [XmlIgnore]
        public int Count
        {
            get { return _items.Count; }
        }
        [XmlIgnore]
        public WsrtSectionCell this[int index]
        {
            get { return _items[index]; }
        }

        #endregion

        #region Methods

        #region IEnumerable<WsrtSectionCell> Members

        public IEnumerator<WsrtSectionCell> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Non-cell objects and null are dropped silently.
        /// </summary>
        public void Add(object obj)
        {
            WsrtSectionCell item = obj as WsrtSectionCell;
            if (item == null) return;

            _items.Add(item);
        }
        public bool ContainsCode(string columnCode)
        {
            foreach (WsrtSectionCell cell in _items)
                if (cell.ColumnCode == columnCode)
                    return true;
            return false;
        }
        /// <summary>
        /// Returns the first cell whose ColumnCode equals the argument, or null.
        /// WsrtSectionRow.UpdateInternalLinks throws FormatException on duplicate column codes, so
        /// after linking the match is unique.
        /// </summary>
        public WsrtSectionCell GetByCode(string columnCode)
        {
            foreach (WsrtSectionCell cell in _items)
                if (cell.ColumnCode == columnCode)
                    return cell;
            return null;
        }

        /// <summary>
        /// Sets OwnerRow on the list and on every cell; the row calls this only after its duplicate
        /// check passes.
        /// </summary>
        internal void UpdateInternalLinks(WsrtSectionRow owner)
        {
            OwnerRow = owner;
            foreach (var item in _items)
                item.UpdateInternalLinks(owner);
        }
        #endregion


    }
}
