/*
 * Five ordered elements under описание. Nothing is initialized, so null strings are omitted.
 */
using System;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("описание")]
    public class ProvCertDocDescriptionXml
    {
        public ProvCertDocDescriptionXml()
        {
        }

        [XmlElement("КНД", Order = 1)]
        public string Knd { get; set; }

        [XmlElement("КодНО", Order = 2)]
        public string TaxDepartmentCode { get; set; }

        /// <summary>
        /// XmlSerializer writes КолФайл only when FileCountSpecified is true, and sets that flag
        /// when it reads the element. The same pairing governs НомФайл, so setting a count alone
        /// writes nothing.
        /// </summary>
        [XmlElement("КолФайл", Order = 3)]
        public Nullable<int> FileCount { get; set; }

        [XmlIgnore]
        public bool FileCountSpecified { get; set; }

        [XmlElement("НомФайл", Order = 4)]
        public Nullable<int> CurrentFilePosition { get; set; }

        [XmlIgnore]
        public bool CurrentFilePositionSpecified { get; set; }

        [XmlElement("ДопСв", Order = 5)]
        public string AdditionalInfo { get; set; }
    }
}
