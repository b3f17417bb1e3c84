/*
 * Maps the package description XML to objects: the header attributes and elements, the sender,
 * recipient and sender system, and one entry per document with its content file and signature
 * files. ToPackageFile serializes the description into a PackageFile under the fixed description
 * file name. The explicit cast from PackageFile reads it back, and Package.VerifyAndParse uses
 * that result to check and link the archive entries.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Xml;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pfr.Transport
{
    /// <summary>
    /// Описание транспортного пакета: заголовок обмена и перечень файлов пакета с их подписями.
    /// Хранится в пакете под именем <see cref="Constants.PackageDescriptionFileName"/>.
    /// </summary>
    [XmlRoot("описаниеПакета")]
    public class PackageDescriptionXml : XmlMapperBase
    {
        public PackageDescriptionXml()
        {
            // The list is created here so that a new description, or one read back with no
            // document elements, enumerates as empty rather than null.
            Documents = new List<DocumentInfoXml>();
        }

        /// <summary>
        /// Chaining to this() keeps the Documents list initialized.
        /// </summary>
        public PackageDescriptionXml(string version, string exchangeGuid) : this()
        {
            Version = version;
            ExсhangeGuid = exchangeGuid;
        }

        [XmlAttribute("версияФормата")]
        public string Version { get; set; }

        [XmlAttribute("идентификаторДокументооборота")]
        public string ExсhangeGuid { get; set; }

        [XmlElement("типОбмена")]
        public string ExchangeType { get; set; }

        [XmlElement("типТранзакции")]
        public string TransactionType { get; set; }

        [XmlElement("системаОтправителя")]
        public SenderRecipientXml SenderSystem { get; set; }

        [XmlElement("отправитель")]
        public SenderRecipientXml Sender { get; set; }

        [XmlElement("получатель")]
        public SenderRecipientXml Recipient { get; set; }

        [XmlElement("системаКриптографии")]
        public CryptoSystemXml CryptoSystem { get; set; }

        /// <summary>
        /// Each entry is a repeated element with no wrapper. VerifyAndParse counts one archive
        /// entry per content node and one per signature.
        /// </summary>
        [XmlElement("документ")]
        public List<DocumentInfoXml> Documents { get; set; }

        /// <summary>
        /// Файл описания пакета с этим описанием в качестве содержимого
        /// </summary>
        public PackageFile ToPackageFile(ICryptoService cryptoService)
        {
            using (var stream = new MemoryStream())
            {
                // ToArray returns the whole buffer whatever the stream position, so no rewind is
                // needed after Save.
                Save(stream);
                return new PackageFile(cryptoService) { Name = Constants.PackageDescriptionFileName, Content = stream.ToArray() };
            }
        }

        public static explicit operator PackageDescriptionXml(PackageFile file)
        {
            // A PFRException from parsing is rethrown unchanged. Any other exception is wrapped as
            // a description parsing error, with the original kept as the inner exception.
            try
            {
                return MiscUtil.PackageFileToXml<PackageDescriptionXml>(file);
            }
            catch (PFRException)
            {
                throw;
            }
            catch (System.Exception ex)
            {
                throw new PFRException(Repository.Properties.PFRResource.ErrParsingPackageDescription, ex);
            }
        }
    }

    public class SenderRecipientXml
    {
        [XmlAttribute("идентификатор")]
        public string ID { get; set; }

        [XmlAttribute("роль")]
        public string Role { get; set; }

        [XmlAttribute("район")]
        public string Area { get; set; }
    }

    /// <summary>
    /// Система криптографии, которой зашифрованы и подписаны файлы пакета
    /// </summary>
    public class CryptoSystemXml
    {
    }

    public class DocumentInfoXml
    {
        public DocumentInfoXml()
        {
            // Same as Documents: a document with no signature elements yields an empty list, not
            // null.
            Signatures = new List<SignatureInfoXml>();
        }

        [XmlAttribute("идентификатор")]
        public string ID { get; set; }

        [XmlAttribute("типДокумента")]
        public string DocumentType { get; set; }

        [XmlAttribute("типСодержимого")]
        public string ContentType { get; set; }

        /// <summary>
        /// When the document is both encrypted and compressed, Load decrypts it before it unzips
        /// it.
        /// </summary>
        [XmlAttribute("зашифрован")]
        public bool IsCrypted { get; set; }

        [XmlAttribute("сжат")]
        public bool IsZipped { get; set; }

        /// <summary>
        /// This is null when the element is absent. Load then adds an empty placeholder file that
        /// SaveZip writes no data entry for.
        /// </summary>
        [XmlElement("содержимое")]
        public ContentInfoXml Content { get; set; }

        [XmlElement("подпись")]
        public List<SignatureInfoXml> Signatures { get; set; }
    }

    public class ContentInfoXml
    {
        [XmlAttribute("имяФайла")]
        public string FileName { get; set; }
    }

    public class SignatureInfoXml
    {
        [XmlAttribute("имяФайла")]
        public string FileName { get; set; }

        /// <summary>
        /// When a package is loaded, a value of "PFR" in any letter case maps to the PFR
        /// representative role. Other values must match a SignerRole description.
        /// </summary>
        [XmlAttribute("роль")]
        public string Role { get; set; }
    }
}
