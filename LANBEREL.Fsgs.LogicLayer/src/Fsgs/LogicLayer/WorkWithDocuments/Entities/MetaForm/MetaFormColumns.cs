/*
 * Wraps the deserialized column definitions of a section in read-only adapters. MetaFormColumns
 * turns the column array into a cached list of MetaFormColumn wrappers on first use and serves
 * both lookup by code and enumeration from that list. Each column maps its fld text to an enum and
 * wraps its default-cell element in a MetaFormDefaultCell on demand. That wrapper applies the same
 * first-letter format rule as an individual cell, so callers can read column-wide cell settings
 * through a cell-like interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.Utility.Extensions.StringExtensions;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{   
    /// <summary>
    /// Read-only view of one column; every member except Fld and DefaultCell returns the XML value
    /// unchanged.
    /// </summary>
    public class MetaFormColumn: IMetaFormColumn
    {
        private MetaFormColumnXML _metaFormColumnXML;

        /// <summary>
        /// Cache for DefaultCell; while the XML has no default cell it stays null, so the getter's
        /// check runs again on every read.
        /// </summary>
        private IMetaFormDefaultCell _metaFormDefaultCell;

        public MetaFormColumn(MetaFormColumnXML metaFormColumnXML)
        {
            _metaFormColumnXML = metaFormColumnXML;
        }

        public string Code
        {
            get { return _metaFormColumnXML.Code; }
        }

        public MetaFormColumnType Type
        {
            get { return _metaFormColumnXML.Type; }
        }
        
        /// <summary>
        /// Only lower-case "s1", "s2" and "s3" are recognised; any other text, including upper case
        /// or null, maps to Empty.
        /// </summary>
        public MetaFormColumnFldType Fld
        {
            get
            {
                switch (_metaFormColumnXML.Fld)
                {
                    case ("s1"):
                    return MetaFormColumnFldType.S1;
                    case ("s2"):
                    return MetaFormColumnFldType.S2;
                    case ("s3"):
                    return MetaFormColumnFldType.S3;
                    default:
                    return MetaFormColumnFldType.Empty;
                }
            }
        }
        
        public string Name
        {
            get { return _metaFormColumnXML.Name; }
        }

        public string Pr_Inp
        {
            get { return _metaFormColumnXML.Pr_Inp; }
        }

        /// <summary>
        /// Lazily wrapped and cached; stays null when the column has no default-cell element.
        /// </summary>
        public IMetaFormDefaultCell DefaultCell
        {
            get
            {
                // Once created, the wrapper is reused even if DefaultCell on the XML object is
                // later replaced.
                if (_metaFormDefaultCell == null && _metaFormColumnXML.DefaultCell != null)
                {
                    _metaFormDefaultCell = new MetaFormDefaultCell(_metaFormColumnXML.DefaultCell);
                }
                return _metaFormDefaultCell;
            }
        }
    }
    
    public class MetaFormColumns: IMetaFormColumns
    {
        private MetaFormColumnsXML _metaFormColumnsXML;

        /// <summary>
        /// Cache of wrappers, null until the first read of MetaFormColumnsCollection.
        /// </summary>
        private List<IMetaFormColumn> _metaFormColumnsCollection;

        public MetaFormColumns(MetaFormColumnsXML metaFormColumnsXML)
        {
            _metaFormColumnsXML = metaFormColumnsXML;
        }
        
        public List<IMetaFormColumn> MetaFormColumnsCollection
        {
            get
            {
                if (_metaFormColumnsCollection == null)
                {
                    // Assumes the columns element contains a non-null column array; otherwise this
                    // throws on first access.
                    _metaFormColumnsCollection = _metaFormColumnsXML.Column.Select(c => new MetaFormColumn(c)).Cast<IMetaFormColumn>().ToList();
                }
                return _metaFormColumnsCollection;
            }
        }


        /// <summary>
        /// Codes are compared exactly with ordinal equality; the first match wins and null means no
        /// such column.
        /// </summary>
        public IMetaFormColumn this[string code]
        {
            // The search is linear on each call: with 40 columns, a code that is absent scans all
            // 40 and yields null. this[null] matches the first column without a code attribute.
            get { return MetaFormColumnsCollection.FirstOrDefault(i => i.Code == code); }
        }

        public IEnumerator<IMetaFormColumn> GetEnumerator()
        {
            // The indexer and enumeration both go through the cached list, so a caller's change to
            // that list affects both.
            return MetaFormColumnsCollection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Cell settings shared by a whole column, exposed through the same members as an individual
    /// cell.
    /// </summary>
    public class MetaFormDefaultCell : IMetaFormDefaultCell
    {
        /// <summary>
        /// Every property reads through this object on each call; nothing is copied at
        /// construction.
        /// </summary>
        private MetaFormDefaultCellXML _metaFormDefaultCellXML;

        public MetaFormDefaultCell(MetaFormDefaultCellXML metaFormDefaultCellXML)
        {
            _metaFormDefaultCellXML = metaFormDefaultCellXML;
        }

        /// <summary>
        /// Only the first character of the format decides the type, case-insensitively: "N15.2"
        /// gives Numeric, "c50" gives Text.
        /// </summary>
        public MetaFormCellFormatType FormatType
        {
            get
            {
                if (_metaFormDefaultCellXML.Format == null)
                {
                    return MetaFormCellFormatType.Unknown;
                }
                // The empty string is excluded first because Substring(0, 1) on "" throws
                // ArgumentOutOfRangeException.
                if (_metaFormDefaultCellXML.Format == "")
                {
                    return MetaFormCellFormatType.Unknown;
                }
                // Tracing other inputs: "x20" becomes "X" and gives Unknown, and " N5" with a
                // leading space takes its space as the first character and also gives Unknown.
                switch (_metaFormDefaultCellXML.Format.Substring(0, 1).ToUpper())
                {
                    case ("C"):
                    return MetaFormCellFormatType.Text;
                    case ("N"):
                    return MetaFormCellFormatType.Numeric;
                    default:
                    return MetaFormCellFormatType.Unknown;
                }
            }
        }
        /// <summary>
        /// Returned as stored; it is not compared with the Code of the column that owns this
        /// default cell.
        /// </summary>
        public string Column
        {
            get { return _metaFormDefaultCellXML.Column; }
        }

        public string Dic
        {
            get { return _metaFormDefaultCellXML.Dic; }
        }

        public string Format
        {
            get { return _metaFormDefaultCellXML.Format; }
        }

        public string Default
        {
            get { return _metaFormDefaultCellXML.Default; }
        }

        /// <summary>
        /// When the inputType attribute is absent, this returns the enum's zero value.
        /// </summary>
        public CellInputType InputType
        {
            get { return _metaFormDefaultCellXML.InputType; }
        }

        public CellValidationMode ValidationType
        {
            get { return _metaFormDefaultCellXML.ValidationType; }
        }

        public string Vld
        {
            get { return _metaFormDefaultCellXML.Vld; }
        }
    }
}
