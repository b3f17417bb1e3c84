/*
 * Description for the 2-НДФЛ form: name, form code, year and two tax office codes, in fixed order.
 */
using System;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("описание")]
    public sealed class Ndfl2DescriptionXml
    {
        public Ndfl2DescriptionXml()
        {
            // FormName is preset, so callers normally fill only the code, year and offices. The
            // other strings start empty and are written as empty elements.
            this.FormName = "2-НДФЛ";
            this.Knd = String.Empty;
            this.RelayTaxDepartment = String.Empty;
            this.TargetTaxDepartment = String.Empty;
        }

        [XmlElement("имяФормы",
            Order = 1)]
        public String FormName { get; set; }

        [XmlElement("КНДФормы",
            Order = 2)]
        public String Knd { get; set; }

        /// <summary>
        /// An unset year serializes as 0.
        /// </summary>
        [XmlElement("год",
            Order = 3)]
        public Int32 Year { get; set; }

        [XmlElement("НОПоМестуУчета",
            Order = 4)]
        public String RelayTaxDepartment { get; set; }

        [XmlElement("НОПоМестуНахождения",
            Order = 5)]
        public String TargetTaxDepartment { get; set; }
    }
}
