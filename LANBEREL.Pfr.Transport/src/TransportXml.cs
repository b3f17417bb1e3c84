/*
 * Holds the XML mapping types for a transport exchange: document and attachment references, the
 * list of a letter's attachments, the transport information with send time and certificate, and a
 * request description. XmlSerializer reads and writes these objects through their attributes,
 * which give the Russian element and root names used on the wire. The two root types derive from
 * XmlMapperBase.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using LANBEREL.Pfr.Repository.Xml;

namespace LANBEREL.Pfr.Transport
{
    /// <summary>
    /// Документ или приложение пачки: идентификатор в пакете и исходное имя файла
    /// </summary>
    public class PackItemXml
    {
        /// <summary>
        /// An empty public constructor is kept because XmlSerializer needs a parameterless
        /// constructor to create the object while reading.
        /// </summary>
        public PackItemXml()
        {
        }

        public PackItemXml(string documentID, string fileName)
        {
            DocumentID = documentID;
            FileName = fileName;
        }

        [XmlElement("идентификаторДокумента")]
        public string DocumentID { get; set; }

        [XmlElement("имяФайла")]
        public string FileName { get; set; }
    }

    /// <summary>
    /// Список приложений письма
    /// </summary>
    public class LetterAttachmentListXML
    {
        public LetterAttachmentListXML()
        {
            // The list starts empty rather than null, so items can be added at once. With
            // XmlElement on a list, each item is written as a repeated element directly under the
            // parent, with no wrapper element.
            Attachments = new List<PackItemXml>();
        }

        [XmlElement("приложение")]
        public List<PackItemXml> Attachments { get; set; }
    }

    /// <summary>
    /// Транспортная информация письма: время отправки и сертификат в Base64
    /// </summary>
    [XmlRoot("транспортнаяИнформация")]
    public class TransportInformationXml : XmlMapperBase
    {
        public TransportInformationXml()
        {
        }

        /// <summary>
        /// The send date is stored as text made by ToPRFDateTimeString, so the XML carries that
        /// formatted string and not a DateTime value.
        /// </summary>
        public TransportInformationXml(DateTime sendDate, string certificate)
        {
            SendDate = sendDate.ToPRFDateTimeString();
            Certificate = certificate;
        }

        [XmlElement("датаВремяОтправки")]
        public string SendDate { get; set; }

        [XmlElement("сертификат")]
        public string Certificate { get; set; }
    }

    /// <summary>
    /// Описание запроса
    /// </summary>
    [XmlRoot("описаниеЗапроса")]
    public class RequestDescriptionXml : XmlMapperBase
    {
        [XmlElement("датаВремяОтправки")]
        public string SendDateTime { get; set; }

        [XmlElement("регистрационныйНомерОрганизации")]
        public string OrganizationNumber { get; set; }

        [XmlElement("имяФайла")]
        public string FileName { get; set; }
    }
}
