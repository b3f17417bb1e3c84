/*
 * Maps the подтверждениеПолучения root of a receipt confirmation: receive time, the confirmed
 * letter's identifier, an optional letter body and an attachment list. It reuses LetterBodyXml_1_2
 * and LetterAttachmentXml_1_2. The two-argument constructor chains to the parameterless one, so
 * Attachments exists after either constructor, while LetterBody stays null unless a caller sets
 * it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Xml;

namespace LANBEREL.Pfr.Transport
{
    /// <summary>
    /// Подтверждение получения
    /// </summary>
    [XmlRoot("подтверждениеПолучения")]
    public class LetterReceiveConfirmXml_1_2 : XmlMapperBase
    {
        /// <summary>
        /// Дата-время получения
        /// </summary>
        [XmlElement("датаВремяПолучения")]
        public string ReceiveDate { get; set; }

        /// <summary>
        /// Идентификатор письма
        /// </summary>
        [XmlElement("идентификаторПисьма")]
        public string DocumentExchangeID { get; set; }

        /// <summary>
        /// Тело письма
        /// Необязательный элемент
        /// </summary>
        [XmlElement("телоПисьма")]
        public LetterBodyXml_1_2 LetterBody { get; set; }

        /// <summary>
        /// Вложения в письмо (файлы приложения)
        /// Необязательный элемент
        /// </summary>
        [XmlArray("списокПриложений")]
        [XmlArrayItem("приложение")]
        public List<LetterAttachmentXml_1_2> Attachments { get; set; }

        public LetterReceiveConfirmXml_1_2()
        {
            this.Attachments = new List<LetterAttachmentXml_1_2>();
        }

        public LetterReceiveConfirmXml_1_2(DateTime receiveDate, string documentExchangeID)
            : this()
        {
            // Stored as already formatted text, in the same way as the send times in the letter
            // and description types.
            this.ReceiveDate = receiveDate.ToPRFDateTimeString();
            this.DocumentExchangeID = documentExchangeID;
        }
    }
}
