/*
 * Declares the XmlSerializer shapes of section rows: a container of repeated row elements, each
 * with code, type, grv, name, pr_inp and repeated cell elements. The cell attributes describe a
 * column's dictionary, format, default, input and validation settings.
 */
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm
{
    public class MetaFormCellXML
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

        /// <summary>
        /// Cells carry pr_inp as well, which the column's default-cell shape lacks.
        /// </summary>
        [XmlAttribute("pr_inp")]
        public string Pr_Inp { get; set; }
    }

    public class MetaFormRowsXML
    {
        [XmlElement("row")]
        public MetaFormRowXML[] Row { get; set; }
    }

    public class MetaFormRowXML
    {
        /// <summary>
        /// Kept as text so that a missing or blank code can be read; MetaFormRow.Code turns it into
        /// a number.
        /// </summary>
        [XmlAttribute("code")]
        public string Code { get; set; }

        [XmlAttribute("type")]
        public MetaFormRowType Type { get; set; }

        [XmlAttribute("grv")]
        public string Grv { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("pr_inp")]
        public string Pr_Inp { get; set; }

        [XmlElement("cell")]
        public MetaFormCellXML[] Cell { get; set; }
    }
}
