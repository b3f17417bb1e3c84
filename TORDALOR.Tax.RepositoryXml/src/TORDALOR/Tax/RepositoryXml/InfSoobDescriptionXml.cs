/*
 * Four ordered text elements under an описание root.
 */
using System;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("описание")]
    public class InfSoobDescriptionXml
    {
        public InfSoobDescriptionXml()
        {
            this.TaxDepartmentCode = this.Knd = String.Empty;
            // All fields start empty, so every element is written. ИдОперЭДО comes before
            // ИдУчастЭДО in the output because Order, not this line, sets the sequence.
            this.IdParticipant = this.IdOperator = String.Empty;
        }

        [XmlElement("КНД", Order = 1)]
        public string Knd { get; set; }

        [XmlElement("КодНО", Order = 2)]
        public string TaxDepartmentCode { get; set; }

        [XmlElement("ИдОперЭДО", Order = 3)]
        public string IdOperator { get; set; }

        [XmlElement("ИдУчастЭДО", Order = 4)]
        public string IdParticipant { get; set; }
    }
}
