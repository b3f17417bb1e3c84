using System;
using System.Xml.Serialization;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Xml;

namespace LANBEREL.Pfr.Transport
{     
    /// <summary>
    /// Описание письма
    /// </summary>
    [XmlRoot("описаниеПисьма")]
    public class LetterDescriptionXml : XmlMapperBase
    {
        /// <summary>
        /// Тема
        /// </summary>
        [XmlElement("тема")]
        public string Subject { get; set; }

        /// <summary>
        /// Дата-время отправки с указанием часового пояса
        /// </summary>
        [XmlElement("датаВремяОтправки")]
        public string SendDate { get; set; }

        /// <summary>
        /// Приложения к письму
        /// Необязательный элемент
        /// </summary>
        [XmlElement("списокПриложений")]
        public LetterAttachmentListXML AttachmentListNode
        {
            get;
            set;
        }

        /// <summary>
        /// Идентификатор письма, на которое это письмо является ответом
        /// </summary> 
        [XmlElement("ответНаПисьмо")]
        public string ResponseTo { get; set; }

        /// <summary>
        /// For deserialization; AttachmentListNode stays null here.
        /// </summary>
        public LetterDescriptionXml()
        {
        }

        public LetterDescriptionXml(DateTime sendDate, string subject, string resposeTo)
        {
            Subject = subject;
            SendDate = sendDate.ToPRFDateTimeString();
            // ResponseTo stays null for an empty string, so the element is omitted rather than
            // written empty.
            if (!string.IsNullOrEmpty(resposeTo))
            {
                ResponseTo = resposeTo;
            }
            // The attachment list element is always present in letters built with this
            // constructor, even with no attachments.
            AttachmentListNode = new LetterAttachmentListXML();
        }
    }
}
