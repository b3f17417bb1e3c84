/*
 * XmlSerializer mapping of an invitation message in the logical-message namespace. The root
 * Приглашение holds the send date, the request type and the sending and receiving organizations as
 * child elements, and each Организация carries its four fields as attributes.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml
{
    /// <summary>
    /// Приглашение к обмену (запрос на обмен или разрыв) между двумя организациями
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.roseu.org/images/stories/roaming/logical-message-v1.xsd")]
    [XmlRoot(Namespace = "http://www.roseu.org/images/stories/roaming/logical-message-v1.xsd", IsNullable = false)]
    public class Приглашение
    {
        /// <summary>
        /// The date is written in XmlSerializer's xs:dateTime form, including the time part.
        /// </summary>
        public DateTime ДатаОтправки { get; set; }

        public ТипЗапроса Тип { get; set; }

        public Организация ОргОтпр { get; set; }

        public Организация ОргПол { get; set; }
    }

    /// <summary>
    /// Сторона приглашения
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.roseu.org/images/stories/roaming/logical-message-v1.xsd")]
    public class Организация
    {
        [XmlAttribute]
        public string Ид { get; set; }

        [XmlAttribute]
        public string ИНН { get; set; }

        [XmlAttribute]
        public string КПП { get; set; }

        [XmlAttribute]
        public string НаимОрг { get; set; }
    }
}
