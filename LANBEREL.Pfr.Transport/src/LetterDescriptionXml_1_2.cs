/*
 * Maps the описаниеПисьма root of a letter description and the helper types for its body,
 * attachments and signatures. The constructors chain: the four-argument one runs the parameterless
 * one, so Attachments exists, and the seven-argument one runs the four-argument one and then
 * builds a body holding one signature. Each signature is written as a подпись element, with its
 * role in the роль attribute and the signature itself as the element text.
 */
using System;
using System.Xml.Serialization;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Xml;
using System.Collections.Generic;
using LANBEREL.Pfr.Repository;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.Transport
{
    /// <summary>
    /// Описание письма
    /// </summary>
    [XmlRoot("описаниеПисьма")]
    public class LetterDescriptionXml_1_2 : XmlMapperBase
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
        /// Идентификатор ОСП
        /// </summary>
        [XmlElement("идентификаторПисьма")]
        public string DocumentExchangeID { get; set; }

        /// <summary>
        /// Категория ОСП
        /// Обязательный элемент
        /// </summary>
        [XmlElement("категорияПисьма")]
        public string Category { get; set; }

        /// <summary>
        /// Идентификатор писем, на которые это письмо является ответом
        /// </summary>
        [XmlElement("ответНаПисьмо")]
        public string ResponseTo { get; set; }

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

        /// <summary>
        /// XmlSerializer needs this constructor. Through chaining, every other constructor also
        /// gets a non-null attachment list from it.
        /// </summary>
        public LetterDescriptionXml_1_2()
        {
            this.Attachments = new List<LetterAttachmentXml_1_2>();
        }

        /// <summary>
        /// None of the constructors set Category, so it stays null unless it is assigned after
        /// construction.
        /// </summary>
        public LetterDescriptionXml_1_2(DateTime sendDate, string subject, string resposeTo, string documentExchangeID)
            : this()
        {
            this.Subject = subject;
            this.SendDate = sendDate.ToPRFDateTimeString();
            this.DocumentExchangeID = documentExchangeID;

            // A null or empty reply id leaves ResponseTo null, so XmlSerializer omits
            // ответНаПисьмо instead of writing an empty element.
            if (!string.IsNullOrEmpty(resposeTo))
            {
                this.ResponseTo = resposeTo;
            }
        }

        public LetterDescriptionXml_1_2(DateTime sendDate, string subject, string resposeTo, string documentExchangeID, string letterBodyDocumentID, SignerRole letterBodySignerRole, string letterBodySignature) 
            : this(sendDate, subject, resposeTo, documentExchangeID)
        {
            // Only this overload creates a body. With the shorter overloads LetterBody stays null
            // and телоПисьма is not written.
            this.LetterBody = new LetterBodyXml_1_2(letterBodyDocumentID, letterBodySignerRole, letterBodySignature);
        }
    }

    public class LetterBodyXml_1_2
    {
        [XmlElement("идентификаторДокумента")]
        public string LetterDocumentId { get; set; }

        [XmlArray("подписи")]
        [XmlArrayItem("подпись")]
        public List<SignatureXml_1_2> Signatures { get; set; }

        public LetterBodyXml_1_2()
        {
            this.Signatures = new List<SignatureXml_1_2>();
        }

        /// <summary>
        /// Chaining to the parameterless constructor makes sure Signatures exists before the id is
        /// set.
        /// </summary>
        public LetterBodyXml_1_2(string letterDocumentId) 
            : this()
        {
            this.LetterDocumentId = letterDocumentId;
        }

        public LetterBodyXml_1_2(string letterDocumentId, SignerRole letterBodySignerRole, string letterBodySignature)
            : this(letterDocumentId)
        {
            // Runs after both chained constructors, so the list already exists and this call adds
            // the single initial signature, giving a body with exactly one подпись.
            this.Signatures.Add(new SignatureXml_1_2(letterBodySignerRole, letterBodySignature));
        }
    }

    public class LetterAttachmentXml_1_2 : PackItemXml
    {
        [XmlArray("подписи")]
        [XmlArrayItem("подпись")]
        public List<SignatureXml_1_2> Signatures { get; set; }

        public LetterAttachmentXml_1_2()
        {
            this.Signatures = new List<SignatureXml_1_2>();
        }
        /// <summary>
        /// This overload chains to the base constructor instead of this type's parameterless one,
        /// so the signature list has to be created here as well.
        /// </summary>
        public LetterAttachmentXml_1_2(string documentID, string fileName) : base(documentID, fileName)
        { 
            this.Signatures = new List<SignatureXml_1_2>();
        }
    }

    public class SignatureXml_1_2
    {
        /// <summary>
        /// Role goes in the роль attribute and Signature in the element text, for example
        /// &lt;подпись роль="..."&gt;value&lt;/подпись&gt;.
        /// </summary>
        [XmlAttribute("роль")]
        public string Role { get; set; }

        [XmlText]
        public string Signature { get; set; }

        public SignatureXml_1_2()
        {
            
        }

        public SignatureXml_1_2(SignerRole role, string signature)
        {
            // The role is stored as the text ToDescription returns for it, not as the enum's
            // numeric value.
            this.Role = role.ToDescription();
            this.Signature = signature;
        }
    }
}
