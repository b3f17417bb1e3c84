/*
 * Identifies a sender or recipient entirely through attributes: subject ID, role string and
 * division identifier, each left out when null.
 */
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    public class SenderRecipientXml
    {
        [XmlAttribute("идентификаторСубъекта")]
        public string ID { get; set; }

        [XmlAttribute("типСубъекта")]
        public string Role { get; set; }

        [XmlAttribute("идентификаторПодразделения")]
        public string DivisionIdentifier { get; set; }
    }
}
