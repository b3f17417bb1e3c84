/*
 * Describes a bank notice to a tax office as an описание element with four ordered text children.
 */
using System;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("описание")]
    public class BankToGniNoteDescriptionXml
    {
        public BankToGniNoteDescriptionXml()
        {
            // The chained assignments make every field empty instead of null, so all four elements
            // are written, empty if unset, rather than omitted.
            this.TaxDepartmentCode = this.Knd = String.Empty;
            this.NumberOfNotification = this.NumberOfGuarantee = String.Empty;
        }

        [XmlElement("КНД", Order = 1)]
        public string Knd { get; set; }

        [XmlElement("КодНО", Order = 2)]
        public string TaxDepartmentCode { get; set; }

        [XmlElement("НомУвед", Order = 3)]
        public string NumberOfNotification { get; set; }

        [XmlElement("НомГар", Order = 4)]
        public string NumberOfGuarantee { get; set; }
    }
}
