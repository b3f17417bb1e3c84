/*
 * Maps the описаниеСведений root of a package description for XML serialization: send time,
 * insurer registration number, and two lists of PackItemXml, one of packs and one of attachments.
 * The two-argument constructor chains to the parameterless one, so both lists exist before the
 * header fields are filled.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Xml;

namespace LANBEREL.Pfr.Transport
{
    [XmlRoot("описаниеСведений")]
    public class DocumentsDescriptionXML_1_2 : XmlMapperBase
    {
        /// <summary>
        /// Дата-время отправки с указанием часового пояса
        /// </summary>
        [XmlElement("датаВремяОтправки")]
        public string SendDate { get; set; }
        /// <summary>
        /// Регистрационный номер организации страхователя
        /// </summary>
        [XmlElement("регистрационныйНомерОрганизации")]
        public string OrganizationNumber { get; set; }

        /// <summary>
        /// Пачки. Обязательный элемент
        /// </summary>
        [XmlArray("описаниеПачек")]
        [XmlArrayItem("пачка")]
        public List<PackItemXml> Packs { get; set; }

        /// <summary>
        /// Приложения к письму
        /// Необязательный элемент
        /// </summary>
        [XmlArray("описаниеПриложений")]
        [XmlArrayItem("приложение")]
        public List<PackItemXml> AttachmentDescriptions { get; set; }

        public DocumentsDescriptionXML_1_2()
        {
            // The lists start empty so callers can Add without null checks. XmlSerializer writes
            // an empty list as an empty wrapper element rather than leaving it out.
            this.Packs = new List<PackItemXml>();
            this.AttachmentDescriptions = new List<PackItemXml>();
        }

        public DocumentsDescriptionXML_1_2(System.DateTime sendDate, string organizationNumber)
            : this()
        {
            // The time is kept as the text ToPRFDateTimeString returns, not as a DateTime.
            this.SendDate = sendDate.ToPRFDateTimeString();
            this.OrganizationNumber = organizationNumber;
        }
    }
}
