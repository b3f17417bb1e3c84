/*
 * Describes a whole transfer package: header attributes for format, exchange and transaction, then
 * a sender, a recipient and a list of document entries. Codes are kept as strings and read back as
 * integers. Lookup methods filter the entries by type name or code. GetMainDocument returns the
 * only entry, or else the first match in the order of Constants.InitialDocumentsTypes. AddDocument
 * copies an incoming entry into a new DocumentInfoXml, so the stored list holds only that type.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Edo.Repository;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Reflection;

namespace Edo.Repository.Xml.Package
{
   [Serializable]
   [XmlRoot("ТрансИнф")]
   public class PackageDescriptionXml : IPackageDescription
   {
      [XmlAttribute("версияФормата")]
      public string VersionXml { get; set; }

      [XmlIgnore]
      public string Version
      {
         get { return VersionXml; }
         set { VersionXml = value; }
      }

      [XmlIgnore]
      public int ExchangeTypeCode
      {
         get
         {
            int exchangeType = -1;
            // TryParse sets its out value to 0 on failure, replacing the -1. An empty or
            // non-numeric code therefore reads as 0, while "03" reads as 3.
            int.TryParse((ExchangeTypeCodeStrXml ?? ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out exchangeType);
            return exchangeType;
         }
         set
         {
            // Uses a two-digit minimum, so 3 becomes "03". Unlike in DocumentInfoXml, no type name
            // is derived from the code here.
            ExchangeTypeCodeStrXml = value.ToString("00", CultureInfo.InvariantCulture);
         }
      }

      [XmlAttribute("кодТипаДокументооборота")]
      public string ExchangeTypeCodeStrXml { get; set; }

      [XmlIgnore]
      public string ExchangeTypeCodeStr
      {
         get { return ExchangeTypeCodeStrXml; }
         set { ExchangeTypeCodeStrXml = value; }
      }

      [XmlAttribute("типДокументооборота")]
      public string ExchangeTypeXml { get; set; }

      [XmlIgnore]
      public string ExchangeType
      {
         get { return ExchangeTypeXml; }
         set { ExchangeTypeXml = value; }
      }

      [XmlIgnore]
      public int TransactionCode
      {
         get
         {
            int transactionType = -1;
            // Parses the same way as ExchangeTypeCode, so failure yields 0.
            int.TryParse((TransactionCodeStringXml ?? ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out transactionType);
            return transactionType;
         }
         set
         {
            TransactionCodeStringXml = value.ToString("00", CultureInfo.InvariantCulture);
         }
      }

      [XmlAttribute("кодТипаТранзакции")]
      public string TransactionCodeStringXml { get; set; }

      [XmlIgnore]
      public string TransactionCodeString
      {
         get { return TransactionCodeStringXml; }
         set { TransactionCodeStringXml = value; }
      }

      [XmlAttribute("типТранзакции")]
      public string TransactionTypeXml { get; set; }

      [XmlIgnore]
      public string TransactionType
      {
         get { return TransactionTypeXml; }
         set { TransactionTypeXml = value; }
      }

      [XmlAttribute("идентификаторДокументооборота")]
      public string ExchangeGuidXml { get; set; }

      [XmlIgnore]
      public string ExchangeGuid
      {
         get { return ExchangeGuidXml; }
         set { ExchangeGuidXml = value; }
      }

      [XmlAttribute("идентификаторГруппыДокументооборотов")]
      public string GroupExchangeGuidXml { get; set; }

      /// <summary>
      /// GroupExchangeIdentifier and GroupExchangeGuid share one attribute, so setting either one
      /// changes both.
      /// </summary>
      [XmlIgnore]
      public string GroupExchangeIdentifier
      {
         get { return GroupExchangeGuidXml; }
         set { GroupExchangeGuidXml = value; }
      }

      [XmlIgnore]
      public string GroupExchangeGuid
      {
         get { return GroupExchangeGuidXml; }
         set { GroupExchangeGuidXml = value; }
      }

      [XmlAttribute("ВерсПрог")]
      public string ProgramVersionXml { get; set; }

      [XmlIgnore]
      public string ProgramVersion
      {
         get { return ProgramVersionXml; }
         set { ProgramVersionXml = value; }
      }

      [XmlElement("отправитель", Order = 1)]
      public СorrespondencePartyXml SenderXml { get; set; }

      [XmlIgnore]
      public IСorrespondenceParty Sender
      {
         get { return SenderXml; }
         // Any IСorrespondenceParty other than a СorrespondencePartyXml is stored as null.
         set { SenderXml = value as СorrespondencePartyXml; }
      }

      [XmlElement("получатель", Order = 3)]
      public СorrespondencePartyXml RecipientXml { get; set; }

      [XmlIgnore]
      public IСorrespondenceParty Recipient
      {
         get { return RecipientXml; }
         set { RecipientXml = value as СorrespondencePartyXml; }
      }

      /// <summary>
      /// Each entry becomes its own документ element. Order values 1, 3 and 5 fix the sequence as
      /// sender, recipient, documents.
      /// </summary>
      [XmlElement("документ", Order = 5)]
      public List<DocumentInfoXml> DocumentsXml { get; set; }

      [XmlIgnore]
      public IEnumerable<IPackageDocumentInfo> Documents
      {
         get { return DocumentsXml.Cast<IPackageDocumentInfo>(); }
         set { DocumentsXml = value.Cast<DocumentInfoXml>().ToList(); }
      }

      [XmlAttribute("идентификаторПакета")]
      public string Identifier { get; set; }

      public IPackageDocumentInfo AddDocument(IPackageDocumentInfo doc)
      {
         // The initializer runs in order. DocumentTypeCode writes a code string, then
         // DocumentTypeCodeStr overwrites it with the source's string and re-derives the type
         // name, so the source's string wins. Guid replaces the fresh identifier. Signatures
         // builds a new list holding the same signature objects. The description, top document
         // identifier, creation date and resign flag are not copied.
         var documentInfoXmlmlInfoXml = new DocumentInfoXml()
         {
            ContentType = doc.ContentType,
            DocumentTypeCode = doc.DocumentTypeCode,
            DocumentTypeCodeStr = doc.DocumentTypeCodeStr,
            File = doc.File,
            Guid = doc.Guid,
            IsCrypted = doc.IsCrypted,
            IsZipped = doc.IsZipped,
            OriginalFileName = doc.OriginalFileName,
            Signatures = doc.Signatures
         };

         DocumentsXml.Add(documentInfoXmlmlInfoXml);
         return documentInfoXmlmlInfoXml;
      }

      public IEnumerable<IPackageDocumentInfo> DocumentsOfType(DocumentType docType)
      {
         if (null == Documents)
         {
            return new List<IPackageDocumentInfo>();
         }

         // Each document's type name is parsed back with GetFromStringValue and compared. The
         // query is lazy and re-runs on every enumeration.
         return Documents
                .Where(doc => doc.DocumentType.GetFromStringValue<DocumentType>() == docType);
      }

      public IEnumerable<IPackageDocumentInfo> ListAllDocuments()
      {
         if (null == Documents)
         {
            return new List<IPackageDocumentInfo>();
         }
         // Only the first entry in list order is skipped: three documents give the last two, and
         // one or none give an empty sequence.
         return Documents.Skip(1);
      }

      public IPackageDocumentInfo FirstDocumentOfType(DocumentType docType)
      {
         return DocumentsOfType(docType).FirstOrDefault();
      }

      public IPackageDocumentInfo FirstDocumentOfTypeCode(int docTypeCode)
      {
         if (null == Documents)
         {
            return null;
         }

         return
            Documents.FirstOrDefault(doc => doc.DocumentTypeCode == docTypeCode);
      }

      public IPackageDocumentInfo FirstDocumentByType(string docType)
      {
         DocumentType docTypeEnumValue = docType.GetFromStringValue<DocumentType>();
         return FirstDocumentOfType(docTypeEnumValue);
      }

      public IPackageDocumentInfo AnyFirstDocumentByType(string[] docTypes)
      {
         IPackageDocumentInfo info = null;

         // Types are tried in array order, and the first type with any match wins regardless of
         // document order. With types A then B and documents B then A, the A document is returned.
         // An empty array or no match gives null.
         foreach (string type in docTypes)
         {
            info = FirstDocumentByType(type);
            if (null != info)
            {
               break;
            }
         }

         return info;
      }

      public IPackageDocumentInfo GetMainDocument()
      {
         // A lone document is returned whatever its type. With two or more, only types in
         // Constants.InitialDocumentsTypes count, in that list's order, and null is returned when
         // none match.
         if ((null == Documents) || (Documents.Count() == 0))
         {
            return null;
         }
         if (Documents.Count() == 1)
         {
            return Documents.First();
         }

         return AnyFirstDocumentByType(Constants.InitialDocumentsTypes.Select(d => d.ToStringValue()).ToArray());
      }

      /// <summary>
      /// Empty strings and fresh parties mean these attributes and the two party elements are
      /// written even when unset. Identifier stays null.
      /// </summary>
      public PackageDescriptionXml()
      {
         VersionXml = string.Empty;
         ExchangeTypeXml = string.Empty;
         TransactionTypeXml = string.Empty;
         ExchangeGuidXml = string.Empty;
         ProgramVersionXml = string.Empty;
         GroupExchangeGuidXml = string.Empty;
         SenderXml = new СorrespondencePartyXml();
         RecipientXml = new СorrespondencePartyXml();
         DocumentsXml = new List<DocumentInfoXml>();
         ExchangeTypeCodeStrXml = "";
         TransactionCodeStringXml = "";
      }
   }
}
