/*
 * Maps a report description root: a nested form with name and identifier, then year, period type,
 * period number, report number and report type, all written as child elements in property order.
 */
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    [XmlRoot("описаниеОтчета")]
    public class ReportDescriptionXml : XmlMapperBase
    {
        /// <summary>
        /// A null Form writes no form element at all.
        /// </summary>
        [XmlElement("форма")]
        public ReportFormXml Form { get; set; }

        /// <summary>
        /// Year and period values are plain strings, so no number format is checked or enforced
        /// here.
        /// </summary>
        [XmlElement("год")]
        public string Year { get; set; }

        [XmlElement("типПериода")]
        public string PeriodType { get; set; }

        [XmlElement("номерПериода")]
        public string PeriodNumber { get; set; }

        [XmlElement("номерОтчета")]
        public string ReportNumber { get; set; }

        [XmlElement("видОтчета")]
        public string ReportType { get; set; }
    }

    /// <summary>
    /// Report form name and identifier, written as child elements.
    /// </summary>
    public class ReportFormXml
    {
        [XmlElement("название")]
        public string Name { get; set; }

        [XmlElement("идентификатор")]
        public string Identificator { get; set; }
    }
}
