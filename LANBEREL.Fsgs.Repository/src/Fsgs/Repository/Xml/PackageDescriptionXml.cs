/*
 * Maps a package description to XML with root пакет: format version, exchange identifiers and
 * types, crypto-system, sender, recipient, their systems and the document list. Reading goes
 * through the implicit conversion from PackageFile, which hands the file to
 * Utils.PackageFileToXml. Writing goes through ToPackageFile, which serializes this instance with
 * Utils.XmlToByteArray into a new PackageFile. Both directions report any failure as FsgsException
 * with the cause as the inner exception, so callers handle a single exception type.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.Fsgs.Repository.Packaging;
using LANBEREL.Fsgs.Repository.Utility;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Fsgs.Repository.Xml
{
    [XmlRoot("пакет")]
    public class PackageDescriptionXml
    {
        internal PackageDescriptionXml()
        {
            // Each Documents item becomes a sibling документ element; starting empty lets callers
            // append without a null check.
            Documents = new List<DocumentInfoXml>();
        }

        /// <summary>
        /// Chaining to the parameterless constructor keeps Documents initialized. Every other
        /// property stays null here, and XmlSerializer omits null attributes and elements until
        /// they are set.
        /// </summary>
        internal PackageDescriptionXml(string version, string exсhangeGuid)
            : this()
        {
            Version = version;
            ExсhangeGuid = exсhangeGuid;
        }

        [XmlAttribute("версияФормата")]
        public string Version { get; set; }

        [XmlAttribute("идентификаторДокументооборота")]
        public string ExсhangeGuid { get; set; }

        [XmlAttribute("типДокументооборота")]
        public string ExchangeType { get; set; }

        [XmlAttribute("типТранзакции")]
        public string TransactionType { get; set; }

        [XmlElement("СКЗИ")]
        public CryptoSystemXml CryptoSystem { get; set; }

        [XmlElement("отправитель")]
        public SenderRecipientXml Sender { get; set; }

        [XmlElement("получатель")]
        public SenderRecipientXml Recipient { get; set; }

        [XmlElement("системаОтправителя")]
        public SenderRecipientXml SenderSystem { get; set; }

        [XmlElement("системаПолучателя")]
        public SenderRecipientXml RecipientSystem { get; set; }

        [XmlElement("документ")]
        public List<DocumentInfoXml> Documents { get; set; }

        /// <summary>
        /// Implicit conversion: any failure while reading the package file is wrapped in
        /// FsgsException with a parsing message, so callers see one exception type.
        /// </summary>
        public static implicit operator PackageDescriptionXml(PackageFile file)
        {
            try
            {
                // The target type is given as the type argument, so the file content is read as a
                // пакет root.
                return Utils.PackageFileToXml<PackageDescriptionXml>(file);
            }
            catch (Exception ex)
            {
                throw new FsgsException(Text.ErrParsingPackageDescription, ex);
            }
        }

        public PackageFile ToPackageFile(ICryptoService cryptoService)
        {
            try
            {
                // Content holds the serialized bytes of this instance. IsSpecialFile is set true
                // and Name is fixed to Constants.PackageDescriptionFileName, so every description
                // built here carries the same file name.
                return new PackageFile(cryptoService)
                {
                    Content = Utils.XmlToByteArray(this),
                    IsSpecialFile = true,
                    Name = Constants.PackageDescriptionFileName
                };
            }
            catch (Exception ex)
            {
                // Any failure, including in serialization, is rethrown as FsgsException with
                // the inner exception kept.
                throw new FsgsException(Text.ErrCreatingPackageDescription, ex);
            }
        }
    }
}
