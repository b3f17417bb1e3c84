using System.Collections.Generic;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Xml;
using System.Xml.Serialization;

namespace LANBEREL.Pfr.Transport
{
    /// <summary>
    /// Protocol document; Success is written as a boolean element, and Confirm is omitted while
    /// null.
    /// </summary>
    [XmlRoot("протокол")]
    public class ProtocolInformationXml_1_2 : XmlMapperBase
    {       
        ///<summary>
        /// Дата-время отправки с указанием часового пояса
        ///</summary> 
        [XmlElement("датаВремяОтправки")]
        public string SendDateTime { get; set; }
        /// <summary>
        /// Положительный протокол, если выбран true
        /// </summary>
        [XmlElement("являетсяПоложительным")]
        public bool Success { get; set; }
        
        /// <summary>
        /// Подтверждение получения
        /// </summary>
        [XmlElement("подтверждениеПолучения")]
        public ReceiveConfirmInformationXml_1_2 Confirm { get; set; }

        /// <summary>
        /// Приложения к протоколу
        /// Необязательный элемент
        /// </summary>
        [XmlArray("описаниеПриложений")]
        [XmlArrayItem("приложение")]
        public List<PackItemXml> AttachmentDescriptions { get; set; }

        public ProtocolInformationXml_1_2()
        {
            // Only the attachment list is created; Confirm has to be set by the caller.
            AttachmentDescriptions = new List<PackItemXml>();
        }
    }
}
