using System.Collections.Generic;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.ExchangeFlow
{
    public class TransactionConfig
    {
        /// <summary>
        /// A null sender or recipient writes no attribute at all.
        /// </summary>
        [XmlAttribute("sender")]
        public string SenderXml { get; set; }
        [XmlAttribute("recipient")]
        public string RecipientXml { get; set; }

        [XmlAttribute("code")]
        public int TypeCodeXml { get; set; }
        [XmlAttribute("type")]
        public string TypeStringXml { get; set; }
        [XmlAttribute("mainDocument")]
        public string MainDocumentXml { get; set; }

        /// <summary>
        /// Package elements map to rules in document order; on write, a null list and null entries
        /// both produce no Package element.
        /// </summary>
        [XmlElement("Package")]
        public List<PackageRule> RulesXml { get; set; }
    }
}
