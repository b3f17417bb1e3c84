using System.Collections.Generic;
using System.Xml.Serialization;
using LANBEREL.Pfr.Repository.Xml;

namespace LANBEREL.Pfr.Transport
{
    /// <summary>
    /// Протокол (пакет версии 1.1): дата отправки, результат и подтверждение получения
    /// </summary>
    [XmlRoot("протокол")]
    public class ProtocolInformationXml : XmlMapperBase
    {
        /// <summary>
        /// Дата-время отправки с указанием часового пояса
        /// </summary>
        [XmlElement("датаВремяОтправки")]
        public string SendDateTime { get; set; }

        /// <summary>
        /// Положительный протокол
        /// </summary>
        [XmlElement("являетсяПоложительным")]
        public bool Success { get; set; }

        /// <summary>
        /// Подтверждение получения
        /// </summary>
        [XmlElement("подтверждениеПолучения")]
        public ReceiveConfirmInformationXml Confirm { get; set; }
    }

    /// <summary>
    /// Подтверждение получения (пакет версии 1.1)
    /// </summary>
    [XmlRoot("подтверждениеПолучения")]
    public class ReceiveConfirmInformationXml : XmlMapperBase
    {
        /// <summary>
        /// Дата-время получения с указанием часового пояса
        /// </summary>
        [XmlElement("датаВремяПолучения")]
        public string ReceiveDateTime { get; set; }

        /// <summary>
        /// Пачки, получение которых подтверждено
        /// </summary>
        [XmlArray("описаниеПачек")]
        [XmlArrayItem("пачка")]
        public List<PackItemXml> Packs { get; set; }
    }

    /// <summary>
    /// Подтверждение сервера: дата подтверждения и подпись пакета в Base64
    /// </summary>
    [XmlRoot("подтверждение")]
    public class ServerConfirmXml : XmlMapperBase
    {
        /// <summary>
        /// Дата-время подтверждения
        /// </summary>
        [XmlElement("датаВремя")]
        public string Date { get; set; }

        /// <summary>
        /// Подпись пакета в Base64
        /// </summary>
        [XmlElement("подписьПакета")]
        public string PacketSignature { get; set; }
    }
}
