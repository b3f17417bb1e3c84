/*
 * Notification root element wrapping a single parcel, the same ParcelXml that operator
 * confirmations carry.
 */
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    [XmlRoot("извещение")]
    public class ReceiveNotificationXml : XmlMapperBase
    {
        [XmlElement("посылка")]
        public ParcelXml Parcel { get; set; }
    }
}
