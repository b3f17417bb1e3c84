/*
 * Wraps the deserialized cell objects of one form row in read-only adapters. MetaFormCells keeps
 * the raw cell array and turns it into a list of MetaFormCell wrappers the first time the
 * collection, indexer or enumerator is used, then reuses that list. Each wrapper reads straight
 * from its XML object on every call, and FormatType is the only member that derives a value. The
 * indexer and the enumerator both go through the cached list, so they see the same wrapper
 * instances.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.Utility.Extensions.StringExtensions;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public class MetaFormCell : IMetaFormCell
    {
        /// <summary>
        /// Every property reads through this object on each call, so values always reflect its
        /// current state.
        /// </summary>
        private MetaFormCellXML _metaFormCellXML;

        public MetaFormCell(MetaFormCellXML metaFormCellXML)
        {
            _metaFormCellXML = metaFormCellXML;
        }

        public string Format
        {
            get { return _metaFormCellXML.Format; }
        }

        /// <summary>
        /// Same rule as the column default cell: the first letter C means Text, N means Numeric,
        /// anything else or an empty format means Unknown.
        /// </summary>
        public MetaFormCellFormatType FormatType
        {
            get
            {
                if (_metaFormCellXML.Format == null)
                {
                    return MetaFormCellFormatType.Unknown;
                }
                // The empty string has to be rejected before Substring(0, 1), which would throw
                // ArgumentOutOfRangeException on "".
                if (_metaFormCellXML.Format == "")
                {
                    return MetaFormCellFormatType.Unknown;
                }
                // Only the first character counts: "n12" becomes "N" and gives Numeric, "D5" gives
                // Unknown, and " C" with a leading space also gives Unknown.
                switch (_metaFormCellXML.Format.Substring(0, 1).ToUpper())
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

        public string Pr_Inp
        {
            get { return _metaFormCellXML.Pr_Inp; }
        }

        public string Column
        {
            get { return _metaFormCellXML.Column; }
        }

        public string Dic
        {
            get { return _metaFormCellXML.Dic; }
        }

        public string Default
        {
            get { return _metaFormCellXML.Default; }
        }

        public CellInputType InputType
        {
            get { return _metaFormCellXML.InputType; }
        }

        public CellValidationMode ValidationType
        {
            get { return _metaFormCellXML.ValidationType; }
        }

        public string Vld
        {
            get { return _metaFormCellXML.Vld; }
        }
    }

    public class MetaFormCells: IMetaFormCells
    {
        /// <summary>
        /// May be null when the row XML carries no cell elements.
        /// </summary>
        private MetaFormCellXML[] _metaFormCellXML;

        /// <summary>
        /// Cache that stays null until the first read of MetaFormCellCollection.
        /// </summary>
        private List<IMetaFormCell> _metaFormCellCollection;

        public MetaFormCells(MetaFormCellXML[] metaFormCellXML)
        {
            _metaFormCellXML = metaFormCellXML;
        }

        public List<IMetaFormCell> MetaFormCellCollection
        {
            get
            {
                if (_metaFormCellCollection == null)
                {
                    // A row without cell elements leaves the array null, which becomes an empty
                    // list here.
                    if (_metaFormCellXML != null)
                    {
                        // Cast is needed because List<MetaFormCell> is not a List<IMetaFormCell>,
                        // and ToList fixes the wrappers so later reads return the same instances.
                        _metaFormCellCollection =
                            _metaFormCellXML.Select(i => new MetaFormCell(i)).Cast<IMetaFormCell>().ToList();
                    }
                    else
                    {
                        _metaFormCellCollection = new List<IMetaFormCell>();
                    }
                }
                // The list is mutable and shared, so items a caller adds or removes are seen by
                // the indexer and the enumerator too.
                return _metaFormCellCollection;
            }
        }

        
        /// <summary>
        /// Looks a cell up by its column attribute, so a row holds at most one reachable cell per
        /// column code.
        /// </summary>
        public IMetaFormCell this[string cellCode]
        {
            // The search is linear on each call; string equality makes this[null] return the first
            // cell that has no column attribute.
            get { return MetaFormCellCollection.FirstOrDefault(c => c.Column == cellCode); }
        }

        public IEnumerator<IMetaFormCell> GetEnumerator()
        {
            // Changing the list returned by MetaFormCellCollection while this enumerator is in use
            // makes the next MoveNext throw InvalidOperationException.
            return MetaFormCellCollection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
