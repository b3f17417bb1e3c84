/*
 * Parcel body with sender, receiver and a document list; OperatorConfirmXml nests it under its
 * посылка element.
 */
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    public class ParcelXml
    {
        [XmlElement("отправитель")]
        public ParcelSenderReceiverXml Sender { get; set; }

        [XmlElement("документы")]
        public ParcelDocumentArrayXml DocumentArray { get; set; }

        [XmlElement("получатель")]
        public ParcelSenderReceiverXml Receiver { get; set; }
    }
}
