/*
 * Tax form description under an описание root, with seven elements in fixed order: name, form
 * code, correction type, year, period, and the two tax office codes.
 */
using System;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("описание")]
    public sealed class TaxDescriptionXml
    {
        public TaxDescriptionXml()
        {
            // Every string starts empty, so each element is written, possibly empty. Year is an
            // Int32 and appears as 0 if never set.
            this.FormName = String.Empty;
            this.Knd = String.Empty;
            this.DocumentCorrectionType = String.Empty;
            this.PeriodCode = String.Empty;
            this.TargetTaxDepartment = String.Empty;
            this.RelayTaxDepartment = String.Empty;
        }

        [XmlElement("имяФормы",
             Order = 1)]
        public String FormName { get; set; }

        [XmlElement("КНДФормы",
            Order = 2)]
        public String Knd { get; set; }

        [XmlElement("видДокумента",
            Order = 3)]
        public String DocumentCorrectionType { get; set; }

        [XmlElement("год",
            Order = 4)]
        public Int32 Year { get; set; }

        [XmlElement("кодПериода",
            Order = 5)]
        public String PeriodCode { get; set; }

        [XmlElement("НОПоМестуУчета",
            Order = 6)]
        public String RelayTaxDepartment { get; set; }

        [XmlElement("НОПоМестуНахождения",
            Order = 7)]
        public String TargetTaxDepartment { get; set; }
    }
}
