/*
 * Maps one document entry of a package to XML. Each interface property reads and writes a
 * companion property marked as an XML attribute or element, and only the marked ones are seen by
 * serialization. The type code is kept as a string, and setting it through either the integer or
 * the string property also rewrites the type name attribute. The constructor gives each entry a
 * fresh identifier and non-null file and signature containers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.StringExtensions;
using LANBEREL.Utility.Reflection;

namespace Edo.Repository.Xml.Package
{
   public class DocumentInfoXml : IPackageDocumentInfo
   {
      [XmlAttribute("пользовательскоеОписаниеДокумента")]
      public string DocumentUserDescriptionXml { get; set; }

      [XmlIgnore]
      public string DocumentUserDescription
      {
         get { return DocumentUserDescriptionXml; }
         set { DocumentUserDescriptionXml = value; }
      }

      [XmlIgnore]
      public int DocumentTypeCode
      {
         get
         {
            int code;
            // Null becomes "" before parsing, and anything that is not a plain invariant integer
            // yields 0. For example, "07" gives 7 and "" gives 0.
            if (int.TryParse((DocumentTypeCodeStr ?? ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
            {
               return code;
            }
            return 0;
         }
         set
         {
            // Formats with at least two digits, so 7 becomes "07" and 123 stays "123". It goes
            // through DocumentTypeCodeStr, so the type name is derived as well.
            DocumentTypeCodeStr = value.ToString("00", CultureInfo.InvariantCulture);
         }
      }

      [XmlIgnore]
      public string DocumentTypeCodeStr
      {
         get
         {
            return DocumentTypeCodeStrXml;
         }
         set
         {
            // The string is stored first because this line reads it back through DocumentTypeCode.
            // The parsed code, 0 when unparsable, is cast to DocumentType and stored as its string
            // value. Assigning DocumentTypeCodeStrXml directly, as deserialization does, skips
            // this step and keeps the type name that was read.
            DocumentTypeCodeStrXml = value;
            DocumentTypeXml = ((LANBEREL.Edo.Repository.Enums.DocumentType)DocumentTypeCode).ToStringValue();
         }
      }

      [XmlIgnore]
      public string DocumentType
      {
         get { return DocumentTypeXml; }
      }

      [XmlAttribute("кодТипаДокумента")]
      public string DocumentTypeCodeStrXml { get; set; }

      [XmlAttribute("типДокумента")]
      public string DocumentTypeXml { get; set; }

      [XmlIgnore]
      public ContentType ContentType
      {
         // A null or empty attribute gives default(ContentType) and is not parsed.
         get { return ContentTypeXml.IsNullEmpty() ? default(ContentType) : ContentTypeXml.FromStringValue<ContentType>(StringComparison.InvariantCulture); }
         set { ContentTypeXml = value.ToStringValue(); }
      }

      [XmlAttribute("типСодержимого")]
      public string ContentTypeXml { get; set; }

      [XmlIgnore]
      public bool IsZipped
      {
         get { return IsZippedXml; }
         set { IsZippedXml = value; }
      }

      [XmlAttribute("сжат")]
      public bool IsZippedXml { get; set; }

      [XmlIgnore]
      public bool IsCrypted
      {
         get { return IsCryptedXml; }
         set { IsCryptedXml = value; }
      }

      [XmlAttribute("зашифрован")]
      public bool IsCryptedXml { get; set; }

      [XmlIgnore]
      public string Guid
      {
         get { return GuidXml; }
         set { GuidXml = value; }
      }

      [XmlAttribute("идентификаторДокумента")]
      public string GuidXml { get; set; }

      [XmlIgnore]
      public string OriginalFileName
      {
         get { return OriginalFileNameXml; }
         set { OriginalFileNameXml = value; }
      }

      [XmlAttribute("исходноеИмяФайла")]
      public string OriginalFileNameXml { get; set; }

      [XmlIgnore]
      public IPackageFileInfo File
      {
         get { return FileXml; }
         // The as cast stores null for any IPackageFileInfo that is not a PackageFileInfoXml.
         set { FileXml = value as PackageFileInfoXml; }
      }

      [XmlElement("содержимое", Order = 1)]
      public PackageFileInfoXml FileXml { get; set; }

      [XmlIgnore]
      public IEnumerable<IPackageSignatureInfo> Signatures
      {
         // The getter is a lazy view over the live list. The setter copies into a new list and
         // throws InvalidCastException for any element that is not a PackageSignatureInfoXml.
         get { return SignaturesXml.Cast<IPackageSignatureInfo>(); }
         set { SignaturesXml = value.Cast<PackageSignatureInfoXml>().ToList(); }
      }

      [XmlElement("подпись", Order = 2)]
      public List<PackageSignatureInfoXml> SignaturesXml { get; set; }

      public void Setup(int documentTypeCode, ContentType ctype, string originalFileName)
      {
         // Setting the code also sets the code string and the type name.
         DocumentTypeCode = documentTypeCode;
         ContentType = ctype;
         OriginalFileName = originalFileName;
      }

      public IPackageSignatureInfo AddSignature(IPackageSignatureInfo signature)
      {
         // Only Name and Role are copied into a new instance, and that copy, not the argument, is
         // stored and returned.
         var signatureXml = new PackageSignatureInfoXml()
         {
            Name = signature.Name,
            Role = signature.Role
         };

         SignaturesXml.Add(signatureXml);
         return signatureXml;
      }

      [XmlAttribute("идентификаторГлавногоДокумента")]
      public string TopDocumentIdentifier { get; set; }

      [XmlAttribute("датаСоздания")]
      public string CreatedDate { get; set; }

      [XmlAttribute("требуетсяОтветнаяПодпись")]
      public bool ResignRequired { get; set; }

      public DocumentInfoXml()
      {
         DocumentTypeXml = string.Empty;
         // Dropping the hyphens from the 36-character form leaves 32 lower-case hex digits.
         GuidXml = System.Guid.NewGuid().ToString().Replace("-", "").ToLower();
         FileXml = new PackageFileInfoXml();
         SignaturesXml = new List<PackageSignatureInfoXml>();
         // An empty code string makes DocumentTypeCode read as 0 until a code is set.
         DocumentTypeCodeStrXml = "";
      }
   }
}
