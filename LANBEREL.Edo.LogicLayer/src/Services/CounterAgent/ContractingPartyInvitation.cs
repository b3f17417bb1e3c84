/*
 * Holds invitation details as plain strings that XmlSerializer writes as one root element, with
 * each property stored as an XML attribute rather than a child element.
 */
using System.Xml.Serialization;

namespace LANBEREL.Edo.LogicLayer.Services.CounterAgent
{
    [XmlRoot]
    public class ContractingPartyInvitation
    {
        [XmlAttribute]
        public string Email { get; set; }

        [XmlAttribute]
        public string Comment { get; set; }

        /// <summary>
        /// Kept as a string, so the serializer writes whatever text the caller supplies, with no
        /// date formatting applied.
        /// </summary>
        [XmlAttribute]
        public string DataTime { get; set; }

        [XmlAttribute]
        public string Inn { get; set; }

        [XmlAttribute]
        public string FirstName { get; set; }

        [XmlAttribute]
        public string LastName { get; set; }

        [XmlAttribute]
        public string MiddleName { get; set; }

        [XmlAttribute]
        public string NumberPhone { get; set; }
    }
}
