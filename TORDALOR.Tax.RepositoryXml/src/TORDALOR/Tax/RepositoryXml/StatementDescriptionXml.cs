/*
 * Statement description with form code, tax office code, document number and optional extra data,
 * in that order.
 */
using System;

namespace TORDALOR.Tax.RepositoryXml
{
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot("описание")]
    public sealed class StatementDescriptionXml
    {
        public StatementDescriptionXml()
        {
            this.Knd = String.Empty;
            this.TaxCode = String.Empty;
            this.DocNumber = String.Empty;
        }

        [XmlElement("КНД",
            Order = 1)]
        public String Knd { get; set; }

        [XmlElement("КодНО",
            Order = 2)]
        public String TaxCode { get; set; }

        [XmlElement("НомерДокНП",
            Order = 3)]
        public String DocNumber { get; set; }

        /// <summary>
        /// Null by default, so ДопСв is omitted. When set, its captured child elements are written
        /// inside ДопСв.
        /// </summary>
        [XmlElement("ДопСв",
            Order = 4)]
        public AdditionalDataXml AdditionalData { get; set; }
    }
}
