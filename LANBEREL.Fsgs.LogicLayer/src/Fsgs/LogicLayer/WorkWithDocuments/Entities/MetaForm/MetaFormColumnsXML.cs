/*
 * Describes the columns of a form section as XmlSerializer reads them. Each repeated column
 * element becomes a MetaFormColumnXML whose attributes fill its string and enum properties. An
 * optional default-cell child fills DefaultCell with the cell settings that column starts from.
 */
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public class MetaFormColumnsXML
    {
        /// <summary>
        /// XmlElement on an array means the column elements sit directly under the parent, with no
        /// wrapping list element.
        /// </summary>
        [XmlElement("column")]
        public MetaFormColumnXML[] Column { get; set; }
    }

    public class MetaFormColumnXML
    {
        [XmlAttribute("code")]
        public string Code { get; set; }

        /// <summary>
        /// Attribute text that names no member of the enum makes deserialization fail. An absent
        /// attribute leaves the enum's zero value.
        /// </summary>
        [XmlAttribute("type")]
        public MetaFormColumnType Type { get; set; }

        [XmlAttribute("fld")]
        public string Fld { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("pr_inp")]
        public string Pr_Inp { get; set; }

        [XmlElement("default-cell")]
        public MetaFormDefaultCellXML DefaultCell { get; set; }
    }

    public class MetaFormDefaultCellXML
    {
        [XmlAttribute("column")]
        public string Column { get; set; }

        [XmlAttribute("dic")]
        public string Dic { get; set; }

        [XmlAttribute("format")]
        public string Format { get; set; }

        [XmlAttribute("default")]
        public string Default { get; set; }

        [XmlAttribute("inputType")]
        public CellInputType InputType { get; set; }

        [XmlAttribute("vldType")]
        public CellValidationMode ValidationType { get; set; }

        [XmlAttribute("vld")]
        public string Vld { get; set; }
    }
}
