/*
 * Describes one package rule inside a transaction. Its attributes are the sender and recipient,
 * the exchange and transaction codes with their type strings, the output and forward flags, a
 * document type and a direction. It also holds an ordered list of Action child elements, and the
 * writer emits the attributes in this same order.
 */
using Edo.Repository.Xml.ExchangeActions;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.ExchangeFlow
{
    public class PackageRule
    {
        [XmlAttribute("sender")]
        public string SenderXml { get; set; }

        [XmlAttribute("recipient")]
        public string RecipientXml { get; set; }

        [XmlAttribute("exchangeCode")]
        public int ExchangeCodeXml { get; set; }
        [XmlAttribute("exchange")]
        public string ExchangeTypeXml { get; set; }

        [XmlAttribute("transCode")]
        public int TransactionCodeXml { get; set; }
        [XmlAttribute("trans")]
        public string TransactionTypeXml { get; set; }

        [XmlAttribute("output")]
        public bool OutputXml { get; set; }
        [XmlAttribute("forward")]
        public bool ForwardXml { get; set; }
        [XmlAttribute("documentType")]
        public string DocumentTypeXml { get; set; }
        [XmlAttribute("direction")]
        public string DirectionXml { get; set; }

        /// <summary>
        /// Each Action element maps to a ProcessActionProxy, and the writer turns every entry into
        /// one Action element.
        /// </summary>
        [XmlElement("Action", Type = typeof(ProcessActionProxy))]
        public List<ProcessActionProxy> ActionsXml { get; set; }
    }
}
