/*
 * Defines an XML-serializable package description: a PackageXml root holds the parties, additional
 * data and a list of DocumentInfoXml entries, and each entry names its content file and its
 * signature files. Numeric codes are stored as string attributes and exposed as int properties
 * that pad on write and parse on read. PackageXml also picks a main document from its transaction
 * and exchange codes, and both GetSubject and GetFileName depend on that choice and throw when it
 * finds none.
 */
#region using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using TORDALOR.Tax.RepositoryXml;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Repository.Properties;
using LANBEREL.Utility.Extensions;

#endregion using

namespace LANBEREL.Tax.Transport.Packages.Xml
{
    #region DocumentInfo

    [Serializable]
    [XmlRoot(ElementName = "документ")]
    public class DocumentInfoXml
    {
        public DocumentInfoXml()
        {
            DocumentType = string.Empty;
            // During deserialization XmlSerializer runs this constructor before it sets
            // attributes. A Guid read from XML therefore replaces the generated one, and a missing
            // attribute leaves the generated value in place.
            Guid = GuidExtensions.NewGuid();
            File = new FileInfoXml();
            Signatures = new List<SignatureInfoXml>();
            DocumentTypeCodeStr = "";
        }

        [XmlIgnore] // Помечен как атрибут 
        public int DocumentTypeCode
        {
            // Parses the stored string with the invariant culture, so "05" gives 5. TryParse sets
            // its result to 0 when parsing fails, which means an empty or non-numeric string reads
            // as 0, not as the initial -1.
            get
            {              
                int res = -1;
                int.TryParse(DocumentTypeCodeStr ?? "", NumberStyles.Integer, CultureInfo.InvariantCulture, out res);
                return res;
            }
            set
            {
                // Pads the code to at least two digits: 5 becomes "05", 123 stays "123", and -1
                // becomes "-01".
                DocumentTypeCodeStr = value.ToString("00", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// This string is the only form of the code that gets serialized, because XmlSerializer
        /// ignores the int property.
        /// </summary>
        [XmlAttribute(AttributeName = "кодТипаДокумента")]
        public string DocumentTypeCodeStr { get; set; }

        [XmlAttribute(AttributeName = "типДокумента")]
        public string DocumentType { get; set; }

        [XmlAttribute(AttributeName = "типСодержимого")]
        public ContentType ContentType { get; set; }

        [XmlAttribute(AttributeName = "сжат")]
        public bool IsZipped { get; set; }

        [XmlAttribute(AttributeName = "зашифрован")]
        public bool IsCrypted { get; set; }

        [XmlAttribute(AttributeName = "идентификаторДокумента")]
        public string Guid { get; set; }

        [XmlAttribute(AttributeName = "исходноеИмяФайла")]
        public string OriginalFileName { get; set; }

        [XmlElement(ElementName = "содержимое", Order = 1)]
        public FileInfoXml File { get; set; }

        [XmlElement(ElementName = "подпись", Order = 2)]
        public List<SignatureInfoXml> Signatures { get; set; }

        /// <summary>
        /// The code goes through the DocumentTypeCode setter, so it is stored already padded.
        /// </summary>
        public void Setup(string documentType, int documentTypeCode, ContentType ctype, string originalFileName)
        {
            DocumentType = documentType;
            DocumentTypeCode = documentTypeCode;
            ContentType = ctype;
            OriginalFileName = originalFileName;
        }
    }

    #endregion DocumentInfo
   

    #region FileInfo

    /// <summary>
    /// Base class for SignatureInfoXml, which shares its file name attribute.
    /// </summary>
    public class FileInfoXml
    {
        [XmlAttribute(AttributeName = "имяФайла")]
        public string Name { get; set; }

        public FileInfoXml()
        {
            Name = string.Empty;
        }
    }

    #endregion FileInfo

    #region PackageInfo

    [Serializable]
    [XmlRoot(ElementName = "ТрансИнф")]
    public sealed class PackageXml
    {
        public PackageXml()
        {
            // A new instance carries this format version and a new exchange identifier. SpecOp
            // starts null and AdditionalData is never assigned, so XmlSerializer leaves both
            // elements out until they are set.
            Version = "ФНС:1.0";
            ExchangeType = string.Empty;
            TransactionType = string.Empty;
            ExсhangeGuid = GuidExtensions.NewGuid();
            ProgramVersion = string.Empty;
            Sender = new СorrespondencePartyXml();
            Recipient = new СorrespondencePartyXml();
            SpecOp = null;
            Documents = new List<DocumentInfoXml>();
            ExchangeTypeCodeStr = "";
            TransactionCodeString = "";
        }



        [XmlAttribute(AttributeName = "версияФормата")]
        public string Version { get; set; }

        /// <summary>
        /// Uses the same parse-and-pad scheme as DocumentTypeCode: an unparsable string reads as 0,
        /// and 8 is written as "08".
        /// </summary>
        [XmlIgnore] // Помечен как атрибут 
        public int ExchangeTypeCode
        {
            get
            {
                int res = -1;
                int.TryParse(ExchangeTypeCodeStr ?? "", NumberStyles.Integer, CultureInfo.InvariantCulture, out res);
                return res;
            }
            set
            {
                ExchangeTypeCodeStr = value.ToString("00", CultureInfo.InvariantCulture);
            }
        }

        [XmlAttribute(AttributeName = "кодТипаДокументооборота")] 
        public string ExchangeTypeCodeStr { get; set; }



        [XmlAttribute(AttributeName = "типДокументооборота")]
        public string ExchangeType { get; set; }

        /// <summary>
        /// Same scheme; GetMainDocument branches on the parsed value.
        /// </summary>
        [XmlIgnore] // Помечен как атрибут 
        public int TransactionCode
        {
            get
            {
                int res = -1;
                int.TryParse(TransactionCodeString ?? "", NumberStyles.Integer, CultureInfo.InvariantCulture, out res);
                return res;
            }
            set
            {
                TransactionCodeString = value.ToString("00", CultureInfo.InvariantCulture);
            }
        }

        [XmlAttribute(AttributeName = "кодТипаТранзакции")]
        public string TransactionCodeString { get; set; }

        [XmlAttribute(AttributeName = "типТранзакции")]
        public string TransactionType { get; set; }

        [XmlAttribute(AttributeName = "идентификаторДокументооборота")]
        public string ExсhangeGuid { get; set; }

        [XmlAttribute(AttributeName = "ВерсПрог")]
        public string ProgramVersion { get; set; }

        [XmlElement(ElementName = "отправитель", Order = 1)]
        public СorrespondencePartyXml Sender { get; set; }

        [XmlElement(ElementName = "спецоператор", Order = 2)]
        public СorrespondencePartyXml SpecOp { get; set; }

        [XmlElement(ElementName = "получатель", Order = 3)]
        public СorrespondencePartyXml Recipient { get; set; }

        [XmlElement(ElementName = "ДопСв", Order = 4)]
        public AdditionalDataXml AdditionalData { get; set; }     

        [XmlElement(ElementName = "документ", Order = 5)]
        public List<DocumentInfoXml> Documents { get; set; }

        public DocumentInfoXml FindDocumentByType(string docType, StringComparison cmp)
        {
            DocumentInfoXml res = null;

            docType.NotNull("contentType");

            if (Documents == null)
            {
                return res;
            }

            // A document whose DocumentType is null never matches, because Equals returns false
            // for a null argument.
            res = Documents.FirstOrDefault(doc => docType.Equals(doc.DocumentType, cmp));
            
            return res;
        }

        public DocumentInfoXml FindDocumentByTypeCode(int docTypeCode)
        {
            DocumentInfoXml res = null;

            if (Documents == null)
            {
                return res;
            }

            res = Documents.Find(doc => docTypeCode == doc.DocumentTypeCode);

            return res;
        }

        /// <summary>
        /// The default comparison ignores case, so "ОТВЕТ" finds a document whose type is "ответ".
        /// </summary>
        public DocumentInfoXml FindDocumentByType(string docType)
        {
            return FindDocumentByType(docType, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// The order of docTypes sets the priority: the first type with a match wins, even if later
        /// types would also match. An empty array returns null.
        /// </summary>
        public DocumentInfoXml FindAnyDocumentByType(string[] docTypes)
        {
            DocumentInfoXml res = null;

            foreach (string t in docTypes)
            {
                res = FindDocumentByType(t);
                if (res != null)
                    break;
            }
            return res;
        }

        /// <summary>
        /// Returns null for an empty list and the only entry when there is exactly one; otherwise
        /// the choice depends on the codes. For example, with a transaction code other than 1,
        /// document codes [1, 3] return the code-3 document, while [1, 1] or [1, 3, 4] return null.
        /// </summary>
        public DocumentInfoXml GetMainDocument()
        {
            if (Documents == null || Documents.Count == 0)
            {
                return null;
            }

            if (Documents.Count == 1)
            {
                return Documents[0];
            }

            // With transaction code 1 only a code-1 document qualifies, and null is returned when
            // there is none.
            if( TransactionCode == 1 ) // Для входящего на декларацию - это декларация
            {                          // и на самом деле отдавать не её, а архив, но......

                DocumentInfoXml doc = FindDocumentByTypeCode(1);
                if( doc == null )
                    return null;    // Ошибка, т.к. для входа на декларацию все документы только её архива 

                return doc;
            }

            // If any document has code 1, the search ends here, so the exchange-specific checks
            // below never run for such packages.
            if (FindDocumentByTypeCode(1) != null)
            { // В основном пришел как архив декларации и квитанции одновременно
                if (Documents.Count != 2 || Documents.All(d => d.DocumentTypeCode == 1))
                { 
                    return null; 
                }
                return Documents.First(d => d.DocumentTypeCode != 1);
            }            

            // Reached only when no document has code 1. The document is found by its type name,
            // ignoring case.
            if (ExchangeTypeCode == 8 && TransactionCode == 4) // 2-НДФЛ. Возвращаем всегда непосредственно документ, а не его копию в квитаноции.
            {                
                var document = FindDocumentByType("протоколПриема2НДФЛ");
                if (document == null)
                {
                    return null;
                }
                return document;
            }
            if (ExchangeTypeCode == 6 && TransactionCode == 7)
            {
                var document = FindDocumentByType("ответ");
                if (document == null)
                {
                    return null;
                }
                return document;
            }
            // Any other combination of codes with two or more documents has no main document.
            return null;
        }

        public string GetSubject()
        {
            var mainDoc = GetMainDocument();

            if (mainDoc == null)
            {
                throw new ApplicationException(Resources.ErrMainDocumentNotFound);
            }

            // The prefix is a literal, not the Version property, so changing Version does not
            // change the subject.
            return String.Format("{0}-{1}-{2}", "ФНС:1.0", mainDoc.DocumentType, TransactionType);
        }

        public string GetFileName()
        {
            var mainDoc = GetMainDocument();

            if (mainDoc == null)
            {
                throw new ApplicationException(Resources.ErrMainDocumentNotFound);
            }

            // The name builder receives the whole description together with the parsed type code
            // of the main document.
            return Package.NewPackageName(this, mainDoc.DocumentTypeCode);
        }

        public PackageXml Clone()
        {
            // MemberwiseClone copies the string and value fields; the reference-type members are
            // replaced below.
            var result = (PackageXml)MemberwiseClone();

            if (result.Sender != null)
            {
                result.Sender = result.Sender.Clone();
            }
            if (result.SpecOp != null)
            {
                result.SpecOp = result.SpecOp.Clone();
            }
            if (result.Recipient != null)
            {
                result.Recipient = result.Recipient.Clone();
            }
            if (result.AdditionalData != null)
            {
                result.AdditionalData = result.AdditionalData.Clone();
            }
            if (result.Documents != null)
            {
                // The new list holds the same DocumentInfoXml instances. Adding or removing
                // documents on the clone leaves the original's list unchanged, but editing a
                // shared document changes both.
                result.Documents = new List<DocumentInfoXml>(result.Documents);
            }
            return result;
        }
    }

    #endregion PackageInfo

    #region SignatureInfo

    public class SignatureInfoXml : FileInfoXml
    {
        /// <summary>
        /// Adds the signer role to the file name attribute inherited from FileInfoXml.
        /// </summary>
        [XmlAttribute(AttributeName = "роль")]
        public SignerRole Role { get; set; }

        public SignatureInfoXml()
        {
        }
    }

    #endregion SignatureInfo
}
