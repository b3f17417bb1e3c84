/*
 * Maps the root metaForm element for XmlSerializer, with nine attributes on the root and five
 * child elements bound to nested XML types. Deserialization fails if the code, idp, idf or OKUD
 * attributes are not unsigned integers. A missing attribute leaves its property at the default
 * value, and a missing child element leaves its property null, which MetaFormImplementation takes
 * into account.
 */
using System;
using System.Xml.Serialization;

using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities
{
    [Serializable]
    [XmlRoot("metaForm")]
    public class MetaFormXML
    {
        [XmlAttribute("code")]
        public ulong Code { get; set; }

        [XmlAttribute("idp")]
        public uint IdP { get; set; }

        [XmlAttribute("idf")]
        public uint IdF { get; set; }

        [XmlAttribute("shifr")]
        public string Shifr { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("obj")]
        public string Obj { get; set; }

        /// <summary>
        /// Attribute names are matched case-sensitively, so this one must appear in uppercase as
        /// OKUD.
        /// </summary>
        [XmlAttribute("OKUD")]
        public uint OKUD { get; set; }

        [XmlAttribute("version")]
        public string Version { get; set; }

        [XmlAttribute("format-version")]
        public string FormatVersion { get; set; }

        [XmlElement("settings")]
        public MetaFormSettingsXML Settings { get; set; }

        [XmlElement("title")]
        public MetaFormTitleXML Title { get; set; }

        [XmlElement("sections")]
        public MetaFormSectionsXML Sections { get; set; }

        [XmlElement("controls")]
        public MetaFormControlsXML Controls { get; set; }

        /// <summary>
        /// The element name is "dics" even though the property is called Dictionaries.
        /// </summary>
        [XmlElement("dics")]
        public MetaFormDicsXML Dictionaries { get; set; }

    }
}
