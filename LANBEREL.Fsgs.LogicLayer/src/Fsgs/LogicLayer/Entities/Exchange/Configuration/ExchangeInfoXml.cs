/*
 * XmlSerializer mapping for an exchange configuration. The root "документообороты" holds repeated
 * "документооборот" elements, each with a "тип" attribute and repeated "транзакция" elements read
 * as TransactionInfo. The list items appear directly, without wrapper elements.
 */
namespace LANBEREL.Fsgs.LogicLayer.Entities.Exchange.Configuration
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using LANBEREL.Fsgs.DAL.Entities;

    public class ExchangeInfoXml
    {
        [XmlAttribute("тип")]
        public string TypeName { get; set; }

        [XmlElement("транзакция")]
        public List<TransactionInfo> Transactions { get; set; }
    }

    [XmlRoot("документообороты")]
    public class ExchangesInfoXml
    {
        [XmlElement("документооборот")]
        public List<ExchangeInfoXml> Exchanges { get; set; }
    }
}
