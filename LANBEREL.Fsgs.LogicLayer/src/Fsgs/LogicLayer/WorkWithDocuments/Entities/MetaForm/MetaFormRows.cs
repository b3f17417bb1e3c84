/*
 * Wraps deserialized row XML for the row interfaces. MetaFormRows builds one MetaFormRow per row
 * element on first access and caches the list. Each MetaFormRow reads its attributes from the XML
 * object, turns the text code into a number on every read and wraps its cells lazily.
 */
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.Utility.Extensions.StringExtensions;
using System.Linq;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public class MetaFormRow: IMetaFormRow
    {
        private MetaFormRowXML _metaFormRowXML;

        private IMetaFormCells _metaFormCells;
        public MetaFormRow(MetaFormRowXML metaFormRowXML)
		{
			_metaFormRowXML = metaFormRowXML;
		}


        /// <summary>
        /// A blank code yields null. Any other code goes through UInt64.Parse with the current
        /// culture, so "0012" gives 12, and negative, non-numeric or too-large text throws. The
        /// result is not cached, so each read parses again.
        /// </summary>
        public UInt64? Code
        {
            get
            {
                if (!_metaFormRowXML.Code.IsNullEmptyOrWhiteSpace())
                {
                    return UInt64.Parse(_metaFormRowXML.Code);
                }
                return null;
            }
        }

        public MetaFormRowType Type
        {
            get { return _metaFormRowXML.Type; }
        }

        public string Grv
        {
            get { return _metaFormRowXML.Grv; }
        }

        public string Name
        {
            get { return _metaFormRowXML.Name; }
        }

        public string Pr_Inp
        {
            get { return _metaFormRowXML.Pr_Inp; }
        }

        public IMetaFormCells Cells
        {
            get
            {
                // Built once on first read and reused.
                if (_metaFormCells == null)
                {
                    _metaFormCells = new MetaFormCells(_metaFormRowXML.Cell);
                }
                return _metaFormCells;
            }
        }
    }

    public class MetaFormRows: IMetaFormRows
    {
        private MetaFormRowsXML _metaFormRowsXML;

        private List<IMetaFormRow> _metaFormRowCollection;

        public MetaFormRows(MetaFormRowsXML metaFormRowsXML)
        {
            _metaFormRowsXML = metaFormRowsXML;
        }

        public List<IMetaFormRow> MetaFormRowCollection
        {
            get
            {
                if (_metaFormRowCollection == null)
                {
                    _metaFormRowCollection = _metaFormRowsXML.Row.Select(r => new MetaFormRow(r)).Cast<IMetaFormRow>().ToList();
                }
                return _metaFormRowCollection;
            }
        }


        public IMetaFormRow this[UInt64 code]
        {
            // Rows are checked in order, parsing each code as the search goes. Rows without a code
            // never match, and the first of duplicate codes wins. A row whose code fails to parse
            // throws once the search reaches it.
            get { return MetaFormRowCollection.FirstOrDefault(r => r.Code == code); }
        }

        public IEnumerator<IMetaFormRow> GetEnumerator()
        {
            return MetaFormRowCollection.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
