/*
 * Declares the XmlSerializer shapes of dictionaries: a container of repeated dic elements, each
 * with a name, an id, an optional parent id and repeated term elements. A term's id is an
 * attribute and its text content is its value. Any other attributes are captured raw and exposed
 * as key-value pairs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public class MetaFormDicsXML
    {
        [XmlElement("dic")] public MetaFormDicXML[] Dic { get; set; }
    }


    public class MetaFormDicXML
    {
        [XmlAttribute("name")] public string Name { get; set; }

        [XmlAttribute("id")] public string Id { get; set; }

        [XmlAttribute("parent")] public string Parent { get; set; }

        [XmlElement("term")] public MetaFormTermXML[] Term { get; set; }

    }

    public class MetaFormTermXML
    {
        [XmlAttribute("id")] public string Id { get; set; }

        [XmlText] public string Value { get; set; }

        /// <summary>
        /// Receives every attribute not mapped to a property, which here means everything except
        /// id.
        /// </summary>
        [XmlAnyAttribute] public XmlAttribute[] custom { get; set; }

        public List<KeyValuePair<string, string>> moreAttrs;
        public List<KeyValuePair<string, string>> MoreAttributes
        {
            get
            {
                // Converted from custom only once, using each attribute's qualified name. An empty
                // list is reported as null.
                if (moreAttrs == null && custom != null)
                {
                    moreAttrs = new List<KeyValuePair<string, string>>();
                    foreach (var attribute in custom)
                    {
                        moreAttrs.Add(new KeyValuePair<string, string>(attribute.Name, attribute.Value));
                    }
                }
                if (moreAttrs != null && moreAttrs.Count() != 0)
                    return moreAttrs;
                else
                    return null;
            }
        }
    }
}
