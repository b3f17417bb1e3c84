using System.Collections.Generic;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Xml;
using System.Xml.Serialization;


namespace LANBEREL.Pfr.Transport
{
    [XmlRoot("подтверждениеПолучения")]
    public class ReceiveConfirmInformationXml_1_2 : XmlMapperBase
    {
        /// <summary>
        /// Дата-время получения с указанием часового пояса
        /// </summary> 
        [XmlElement("датаВремяПолучения")]
        public string ReceiveDateTime { get; set; }
        /// <summary>
        /// Регистрационный номер организации страхователя
        /// </summary>
        [XmlElement("регистрационныйНомерОрганизации")]
        public string CompanyID { get; set; }

        /// <summary>
        /// Пачка с описанием сведений о подтверждении/протоколе. Обязательный элемент
        /// </summary>
        [XmlArray("описаниеПачек")]
        [XmlArrayItem("пачка")]
        public List<PackItemXml> Packs
        {
            get; set;
        }

        /// <summary>
        /// Приложения к протоколу
        /// </summary>
        [XmlArray("описаниеПриложений")]
        [XmlArrayItem("приложение")]
        public List<PackItemXml> AttachmentDescriptions { get; set; }
        public ReceiveConfirmInformationXml_1_2()
        {
            // Only the attachment list is created here; Packs stays null until a caller sets it,
            // and a null list is left out of the XML.
            AttachmentDescriptions = new List<PackItemXml>();
        }
    }
}
