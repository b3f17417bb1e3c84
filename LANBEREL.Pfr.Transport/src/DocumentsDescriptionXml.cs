using System.Collections.Generic;
using System.Xml.Serialization;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Xml;

namespace LANBEREL.Pfr.Transport
{
    ///<summary>
    ///Сведения о перечне стандартных пакетов данных для формирования запроса
    ///Корневой объект XML-документа
    ///</summary>
    [XmlRoot("описаниеСведений")]
    public class DocumentsDescriptionXml : XmlMapperBase
    {
        ///<summary>
        ///Дата-время отправки с указанием часового пояса
        ///</summary> 
        [XmlElement("датаВремяОтправки", Order = 1)]
        public string SendDate { get; set; }

        ///<summary>
        ///Регистрационный номер организации страхователя
        ///</summary>
        [XmlElement("регистрационныйНомерОрганизации", Order = 2)]
        public string OrganizationNumber { get; set; }

        ///<summary>
        ///Пачки. Обязательный элемент
        ///</summary>
        [XmlArray("описаниеПачек", Order = 3)]
        [XmlArrayItem("пачка")]
        public List<PackItemXml> Packs { get; set; }

        /// <summary>
        /// For deserialization only; Packs stays null and the element is then omitted.
        /// </summary>
        public DocumentsDescriptionXml()
        {
        }

        /// <summary>
        /// Element order is fixed by Order attributes: send date, organization number, then packs.
        /// </summary>
        public DocumentsDescriptionXml(System.DateTime sendDate, string organizationNumber)
        {
            SendDate = sendDate.ToPRFDateTimeString();
            OrganizationNumber = organizationNumber;
            this.Packs = new List<PackItemXml>();
        }
    }
}
