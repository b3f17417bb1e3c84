/*
 * Describes form metadata read from XML. The classes ending in XML are shapes for XmlSerializer,
 * and the wrapper classes expose them through the IMetaFormSettings, IMetaFormTitle and
 * IMetaFormTitleItem interfaces. A wrapper takes its XML object in the constructor and reads from
 * it on each access. The exception is the title, which turns its item array into wrapper objects
 * once and caches them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    #region Nested classes

    public class MetaFormSectionXML
    {
        /// <summary>
        /// The code attribute is read as an unsigned 64-bit number, so a negative value in the XML
        /// cannot be deserialized.
        /// </summary>
        [XmlAttribute("code")]
        public UInt64 Code { get; set; }

        [XmlAttribute("name")]
        public String Name { get; set; }

        [XmlElement("columns")]
        public MetaFormColumnsXML Columns { get; set; }

        [XmlElement("rows")]
        public MetaFormRowsXML Rows { get; set; }
    }

    public class MetaFormSettings : IMetaFormSettings
    {
        MetaFormSettingsXML _metaFormSettingsXML;

        public MetaFormSettings(MetaFormSettingsXML metaFormSettingsXML)
        {
            _metaFormSettingsXML = metaFormSettingsXML;
        }


        public Boolean Sign
        {
            get { return _metaFormSettingsXML.Sign; }
        }

        public ReportValidationMode Validation
        {
            get
            {
                // The stored string is mapped back to the enum member whose XmlEnum name equals
                // it, ignoring case under the invariant culture. For example, a stored value that
                // differs from an attribute name only in letter case still matches.
                return _metaFormSettingsXML.Validation
                    .FromAttributeBase<ReportValidationMode, XmlEnumAttribute>(
                        StringComparison.InvariantCultureIgnoreCase,
                        p => p,
                        (a, s) => a.Name == s
                        );
            }
        }

        public Boolean NotEmpty
        {
            get { return _metaFormSettingsXML.NotEmpty; }
        }

    }

    public class MetaFormSettingsXML
    {
        public MetaFormSettingsXML()
        {
            // XmlSerializer runs this constructor before reading, so any element absent from the
            // XML keeps these defaults. Validation gets the XmlEnum name of Always, and notEmpty
            // and sign are both true.
            Validation = ReportValidationMode.Always.ToAttributeValue<XmlEnumAttribute, String>(e => e.Name, null);
            NotEmpty = true;
            Sign = true;
        }

        [XmlElement("sign")]
        public Boolean Sign { get; set; }

        [XmlElement("validation")]
        public String Validation { get; set; }

        [XmlElement("notEmpty")]
        public Boolean NotEmpty { get; set; }
    }

    public class MetaFormTitle : IMetaFormTitle
    {
        MetaFormTitleXML _metaFormTitleXML;
        List<IMetaFormTitleItem> _metaFormTitleItems;

        public MetaFormTitle(MetaFormTitleXML metaFormTitleXML)
        {
            _metaFormTitleXML = metaFormTitleXML;
        }


        public List<IMetaFormTitleItem> MetaFormTitleItems
        {
            get
            {
                // The list is built on first access and cached, so later changes to the XML item
                // array are not seen.
                if (_metaFormTitleItems.IsNull())
                    _metaFormTitleItems = _metaFormTitleXML.Item.Select(i => new MetaFormTitleItem(i)).Cast<IMetaFormTitleItem>().ToList();
                return _metaFormTitleItems;
            }
        }

        public IMetaFormTitleItem this[String field]
        {
            // Field is matched by case-sensitive ordinal comparison. The first match is returned
            // if fields repeat, and null if none match.
            get { return MetaFormTitleItems.FirstOrDefault(i => i.Field == field); }
        }

        public IEnumerator<IMetaFormTitleItem> GetEnumerator()
        {
            return MetaFormTitleItems.GetEnumerator();
        }
        /// <summary>
        /// The non-generic enumerator delegates to the generic one, so both walk the cached list.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            { return this.GetEnumerator(); }
        }
    }

    public class MetaFormTitleItem : IMetaFormTitleItem
    {
        MetaFormTitleItemXML _metaFormTitleItemXML;

        public MetaFormTitleItem(MetaFormTitleItemXML metaFormTitleItemXML)
        {
            _metaFormTitleItemXML = metaFormTitleItemXML;
        }


        public String Field
        {
            get { return _metaFormTitleItemXML.Field; }
        }

        public String Name
        {
            get { return _metaFormTitleItemXML.Name; }
        }

        public String Dic
        {
            get { return _metaFormTitleItemXML.Dic; }
        }
    }

    public class MetaFormTitleItemXML
    {
        [XmlAttribute("field")]
        public String Field { get; set; }

        [XmlAttribute("name")]
        public String Name { get; set; }

        [XmlAttribute("dic")]
        public String Dic { get; set; }
    }

    public class MetaFormTitleXML
    {
        /// <summary>
        /// XmlElement on an array maps each repeated item element directly under the title, with no
        /// wrapping element.
        /// </summary>
        [XmlElement("item")]
        public MetaFormTitleItemXML[] Item { get; set; }
    }

    #endregion
}
