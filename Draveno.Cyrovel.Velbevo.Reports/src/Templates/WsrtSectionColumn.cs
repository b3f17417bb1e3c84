/*
 * Holds the XML-mapped description of a section's columns, plus a list that looks them up. Each
 * column reaches its template through OwnerSection, which stays null until the section calls
 * UpdateInternalLinks on the list. That call sets the list's owner, each column's owner and each
 * default cell's column, so it must run after deserialization and before any Owner* getter is
 * read. Specific columns carry a slot number parsed from their fld attribute, and the list caches
 * them in a fixed array indexed by that slot.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    public class WsrtSectionColumn
    {
        #region Consts

        /// <summary>
        /// Sizes the slot array in GetSpecificColumns; the SpecificFieldId setter checks its upper
        /// bound against a literal 3, so the two must change together.
        /// </summary>
        public const int SpecificColumnCount = 3;

        #endregion

        #region Fields

        [XmlIgnore] private string _specificFieldId;

        #endregion

        #region Properties

        /// <summary>
        /// template container
        /// </summary>
        public WsrtTemplate OwnerTemplate
        {
            // Throws NullReferenceException until UpdateInternalLinks has set OwnerSection.
            get { return OwnerSection.OwnerTemplate; }
        }
        /// <summary>
        /// Контейнер
        /// </summary>
        [XmlIgnore]
        public WsrtSection OwnerSection { get; set; }
        
        /// <summary>
        /// Default cell values
        /// </summary>
        [XmlElement("default-cell")]
        public WsrtSectionColumnDefaultCell DefaultCell { get; set; }

        /// <summary>
        /// Уникальный код столбца
        /// </summary>
        [XmlAttribute("code")]
        public string Code { get; set; }

        /// <summary>
        /// Тип столбца - отбирается из перечисления (WsrtSectionColumnType)
        /// </summary>
        [XmlAttribute("type")]
        public WsrtSectionColumnType ColumnType { get; set; }

        /// <summary>
        /// Номер графы (visual)
        /// </summary>
        [XmlAttribute("nb")]
        public string _Nb { get; set; }

        /// <summary>
        /// Идентификатор графы (visual)
        /// </summary>
        [XmlAttribute("id")]
        public string _Id { get; set; }

        /// <summary>
        /// идентификатор поля уточняющих данных для столбца типа "Specific"
        /// </summary>
        [XmlAttribute("fld")]
        public string SpecificFieldId
        {
            get { return _specificFieldId; }
            set
            {
                // Null or empty input leaves the previous value and SpecificIndex untouched, so a
                // column without fld keeps SpecificIndex 0.
                if (string.IsNullOrEmpty(value))
                    return;

                _specificFieldId = value;

                // валидиуем по числу спецификаций в секции
                int numSpecificColumn = 0;
                // The first character is skipped and the rest must parse as an integer: for "x2"
                // the parse gives 2. A one-character value leaves an empty string, fails the parse
                // and throws.
                if (!Int32.TryParse(_specificFieldId.Substring(1), out numSpecificColumn))
                    throw new Exception("Неверный формат имени столбца специфики: " + value);
                // Accepted slots are 1 to 3, matching SpecificColumnCount; "x0" or "x4" throws.
                if (numSpecificColumn < 1 || numSpecificColumn > 3)
                    throw new Exception("Недопустимый номер специфики: " + value + " (" + numSpecificColumn + ")");
                // One-based slot; GetSpecificColumns subtracts 1 to index its array.
                SpecificIndex = numSpecificColumn;
            }
        }
        /// <summary>
        /// Индекс спецификации в массиве спецификаций
        /// <para>устанавливается при записи в SpecificFieldId </para>
        /// </summary>
        [XmlIgnore]
        public int SpecificIndex { get; protected set; }
        /// <summary>
        /// Текст столбца
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }
        /// <summary>
        /// условие вывода столбца
        /// </summary>
        [XmlAttribute("pr_inp")]
        public string InactiveClause { get; set; }


        #endregion

        #region Methods

        /// <summary>
        /// Must run before OwnerTemplate or the default cell's Owner* getters are read, since they
        /// all chain back through OwnerSection.
        /// </summary>
        internal void UpdateInternalLinks(WsrtSection owner)
        {
            OwnerSection = owner;
            if (DefaultCell != null)
                DefaultCell.UpdateInternalLinks(this);
        }
        #endregion
    }

    public class WsrtSectionColumnList : IEnumerable<WsrtSectionColumn>
    {
        #region Fields

        private readonly List<WsrtSectionColumn> _items = new List<WsrtSectionColumn>();

        // первые колонки специфики для ускорения доступа по идентификатору столбца специфики
        private volatile WsrtSectionColumn[] _specificColumns;
        /// <summary>
        /// Lock object for the one-time build of _specificColumns; volatile on that field lets
        /// readers outside the lock see a fully built array.
        /// </summary>
        private readonly object _specificColumnsInitSync = new object();

        #endregion

        #region Properties

        [XmlIgnore]
        public WsrtTemplate OwnerTemplate
        {
            get { return OwnerSection.OwnerTemplate; }
        }
        [XmlIgnore]
        public WsrtSection OwnerSection { get; set; }

        public int Count
        {
            get { return _items.Count; }
        }

        public WsrtSectionColumn this[int index]
        {
            get { return _items[index]; }
        }
        [Obsolete("Use GetByCode instead", false)]
        public WsrtSectionColumn this[string code]
        {
            get { return GetByCode(code); }
        }

        #endregion

        #region Methods

        #region IEnumerable<WsrtSectionColumn> Members

        public IEnumerator<WsrtSectionColumn> GetEnumerator()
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
        /// Objects that are not WsrtSectionColumn, including null, are dropped without error.
        /// </summary>
        public void Add(object obj)
        {
            WsrtSectionColumn item = obj as WsrtSectionColumn;
            if (item == null) return;

            _items.Add(item);
        }
        /// <summary>
        /// Linear scan with ordinal string equality; a null code matches a column whose Code is
        /// null.
        /// </summary>
        public bool ContainsCode(string code)
        {
            foreach (WsrtSectionColumn column in _items)
                if (column.Code == code)
                    return true;
            return false;
        }
        /// <summary>
        /// Returns the first column with the code, so with duplicate codes the later ones are never
        /// returned here; returns null when none matches.
        /// </summary>
        public WsrtSectionColumn GetByCode(string code)
        {
            foreach (WsrtSectionColumn column in _items)
                if (column.Code == code)
                    return column;
            return null;
        }

        /// <summary>
        /// Columns without an fld attribute keep a null SpecificFieldId, so passing null matches
        /// the first of them.
        /// </summary>
        public bool ContainsSpecificFieldId(string specificFieldId)
        {
            foreach (WsrtSectionColumn column in _items)
                if (column.SpecificFieldId == specificFieldId)
                    return true;
            return false;
        }

        public WsrtSectionColumn GetBySpecificFieldId(string specificFieldId)
        {
            foreach (WsrtSectionColumn column in _items)
                if (column.SpecificFieldId == specificFieldId)
                    return column;
            return null;
        }

        public WsrtSectionColumn[] GetSpecificColumns()
        {
            // Fast path without locking once the cache exists; the lock and second check below
            // make concurrent first calls build the array only once.
            if (_specificColumns != null)
                return _specificColumns;

            lock (_specificColumnsInitSync)
            {
                if (_specificColumns != null)
                    return _specificColumns;

                // Slot i-1 holds the Specific column whose SpecificIndex is i; for example, fld
                // "x3" lands in element 2. Unused slots stay null, and if two columns share a slot
                // the later one in the list wins.
                WsrtSectionColumn[] specificColumns = new WsrtSectionColumn[WsrtSectionColumn.SpecificColumnCount];
                foreach (WsrtSectionColumn column in _items)
                {
                    // Every Specific column needs SpecificFieldId set; with SpecificIndex still 0
                    // the index is -1 and the array access throws IndexOutOfRangeException.
                    if (column.ColumnType == WsrtSectionColumnType.Specific)
                        specificColumns[column.SpecificIndex - 1] = column;
                }

                // The array is built once and never rebuilt, so columns added after the first call
                // are not reflected; callers receive the cached array itself.
                _specificColumns = specificColumns;
                return specificColumns;
            }
        }

        public bool HasSpecificsColumns
        {
            get
            {
                var colums = GetSpecificColumns();
                foreach (var column in colums)
                {
                    if (column != null)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Called by the owning section; links the list and then each column, and each column in
        /// turn links its default cell.
        /// </summary>
        internal void UpdateInternalLinks(WsrtSection owner)
        {
            OwnerSection = owner;
            foreach (var item in _items)
                item.UpdateInternalLinks(owner);
        }
        #endregion
    }

}
