/*
 * One parcel party, used for both sender and receiver: four string child elements, and any null
 * one is left out when serialized.
 */
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    public class ParcelSenderReceiverXml
    {
        [XmlElement("идентификатор")]
        public string Identificator { get; set; }

        [XmlElement("тип")]
        public string SubjectType { get; set; }

        [XmlElement("название")]
        public string Name { get; set; }

        [XmlElement("натуральныйИдентификатор")]
        public string NaturalIdentificator { get; set; }
    }
}
