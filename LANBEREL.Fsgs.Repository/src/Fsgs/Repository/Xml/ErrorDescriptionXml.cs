using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    /// <summary>
    /// Xml-структура для сообщения об ошибке
    /// </summary>
    [XmlRoot(ElementName = "ошибка")]
    public class ErrorDescriptionXml: XmlMapperBase
    {
        /// <summary>
        /// Описание ошибки
        /// </summary>
        [XmlElement(ElementName = "описание")]
        public string Description { get; set; }
        /// <summary>
        /// Имя файла в котором ошибка
        /// </summary>
        [XmlElement(ElementName = "имяФайла")]
        public string FileName { get; set; }
    }
}
