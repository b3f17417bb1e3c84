using System.Xml.Serialization;

namespace LANBEREL.Fsgs.Repository.Xml
{
    /// <summary>
    /// Xml-структура для описания письма органу ведущему
    /// статистическое наблюдение
    /// </summary>
    [XmlRoot(ElementName = "описание")]
    public class LetterDescriptionXml : XmlMapperBase
    {
        /// <summary>
        /// Тема письма
        /// </summary>
        [XmlElement(ElementName = "тема")]
        public string Subject { get; set; }

        /// <summary>
        /// Категория письма
        /// </summary>
        [XmlElement(ElementName = "категория")]
        public string Category { get; set; }

        /// <summary>
        /// Цепочка номеров предыдущих писем,
        /// для которых это письмо является ответом
        /// </summary>
        [XmlElement(ElementName = "ответНа")]
        public string ResponseTo { get; set; }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="LetterDescriptionXml"/>
        /// </summary>
        public LetterDescriptionXml()
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="LetterDescriptionXml"/>
        /// </summary>
        /// <param name="subject">Тема</param>
        public LetterDescriptionXml(string subject) : this(subject, null, null)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="LetterDescriptionXml"/>
        /// </summary>
        /// <param name="subject">Тема</param>
        /// <param name="resposeTo">Ответ на</param>
        public LetterDescriptionXml(string subject, string resposeTo) : this(subject, resposeTo, null)
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="LetterDescriptionXml"/>
        /// </summary>
        public LetterDescriptionXml(string subject, string resposeTo, string category)
        {
            // The shorter constructors pass null for missing parts, which the serializer omits
            // from the XML.
            Subject = subject;
            ResponseTo = resposeTo;
            Category = category;
        }
    }
} 
