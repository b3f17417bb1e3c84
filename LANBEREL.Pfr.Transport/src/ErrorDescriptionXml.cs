using System.Xml.Serialization;
namespace LANBEREL.Pfr.Transport
{
    /// <summary>
    /// Описание ошибки
    /// Корневой объект XML-документа
    /// </summary>
    [XmlRoot("ошибка")]
    public class ErrorDescriptionXml
    {
        /// <summary>
        /// Описание ошибки
        /// </summary>
        [XmlElement("описание", Order = 1)]
        public string Description { get; set; }
    }
}
