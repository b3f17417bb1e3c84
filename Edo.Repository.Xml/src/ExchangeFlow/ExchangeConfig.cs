/*
 * Holds one exchange of the flow. It has an integer code and a type string taken from attributes,
 * followed by its Transaction child elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.ExchangeFlow
{
    public class ExchangeConfig
    {
        [XmlElement("Transaction")]
        public List<TransactionConfig> TransactionsXml { get; set; }

        [XmlAttribute("code")]
        public int TypeCodeXml { get; set; }
        [XmlAttribute("type")]
        public string TypeStringXml { get; set; }
    }
}
