/*
 * Root element подтверждениеОператора, with a sending date-time kept as a plain string and one
 * nested parcel element.
 */
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    [XmlRoot("подтверждениеОператора")]
    public class OperatorConfirmXml : XmlMapperBase
    {
        [XmlElement("датаВремяОтправки")]
        public string DateTime { get; set; }

        [XmlElement("посылка")]
        public ParcelXml Parcel { get; set; }
    }
}
