/*
 * Assembles a version 1.0 letter package and, through Create, picks between this class and
 * LetterBuilder_1_2 by version. AddSpecialDocuments adds two XML service files on top of the
 * documents already in the package. The first is a letter description that lists each primary file
 * and is encrypted for the recipient. The second is transport information carrying a certificate
 * found by the recipient thumbprint, zipped but not encrypted. Both files share one PFR time
 * reading and are flagged as special.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pfr.Transport.Packaging.Builders
{
    /// <summary>
    /// Пакет с письмом
    /// обертка для сбора пакета
    /// </summary>
    public class LetterBuilder : PackageBuilder
    {
        public LetterBuilder
                (
                string senderID, 
                ParticipantRole senderRole,
                string recipientID,
                ParticipantRole recipientRole,
                short? pfrTimeZone,
                ICryptoService cryptoService,
                string senderSystem
                ) 
            : base(
                    senderID, 
                    senderRole, 
                    recipientID, 
                    recipientRole, 
                    pfrTimeZone,
                    cryptoService, 
                    senderSystem
                   )
        {
        }

        #region Реализация PackageBuilder

        public override PackageVersion Version
        {
            get { return PackageVersion.Ver_1_0; }
        }

        public override ExchangeType ExchangeType
        {
            get { return ExchangeType.Letter;}
        }

        public override TransactionType TransactionType
        {
            get { return TransactionType.Letter;}
        }

        public override IEnumerable<PackageFile> AddSpecialDocuments(string recepientThumbprint, string subject, string responseTo, PFRLetterKind categoty)
        {
            var ret = new List<PackageFile>();
            // Read once, so the description and the transport information carry the same timestamp
            // even if the clock moves between the two saves.
            DateTime currentPFRTime = CurrentPFRTime;

            var letter = new LetterDescriptionXml(currentPFRTime, subject, responseTo);
            // Only files already in the package at this moment are listed, so main documents have
            // to be added before this call; each entry pairs the file ID with its original name.
            foreach (var file in _package.GetPrimaryFiles())
            {
                letter.AttachmentListNode.Attachments.Add(new PackItemXml(file.ID, file.OriginalName));
            }

            PackageFile p;

            using (var ms = new MemoryStream())
            {
                letter.Save(ms);
                // Save leaves the position at the end, so rewinding lets AddDocument read the XML
                // from its first byte; the using block disposes the stream, and false goes in the
                // closeStream position.
                ms.Seek(0, SeekOrigin.Begin);
                // In IPackageBuilder's parameter order this asks for zipping and for encryption
                // with recepientThumbprint, gives no original file name and keeps the full data
                // rather than only its hash.
                p = AddDocument(ms, false, string.Empty, ContentType.Xml, DocumentType.LetterDescription
                         , PFRDocumentType.None, true, true, recepientThumbprint, false);
            }
            p.IsSpecialFile = true;
            ret.Add(p); 

            // Looks up the address-book certificate by recepientThumbprint and embeds its raw
            // certificate bytes as Base64 in the transport information.
            var senderCertInBase64 = Convert.ToBase64String(CryptoService.CertLocator.FindAddressBookCert(recepientThumbprint).GetRawCertData());
            var transInfo = new TransportInformationXml(currentPFRTime, senderCertInBase64);
            PackageFile transInfoFile;
            using (var ms = new MemoryStream())
            {
                transInfo.Save(ms);
                ms.Seek(0, SeekOrigin.Begin);
                // Zipped but not encrypted: the crypt flag is false and no thumbprint is given.
                transInfoFile = AddDocument(ms, false, string.Empty, ContentType.Xml, DocumentType.LetterTransportInfo
                         , PFRDocumentType.None, true, false, string.Empty, false);
            }
            transInfoFile.IsSpecialFile = true;
            ret.Add(transInfoFile);

            return ret;
        }

        #endregion

        /// <summary>
        /// Picks the builder class by package version. Only Ver_1_0 and Ver_1_2 are supported, and any
        /// other version throws InvalidOperationException.
        /// </summary>
        public static LetterBuilder Create
                  (
                      string senderID,
                      ParticipantRole senderRole,
                      string recipientID,
                      ParticipantRole recipientRole,
                      short? pfrTimeZone,
                      PackageVersion version,
                      ICryptoService cryptoService,
                      string senderSystem
                  )
        {
            // For Ver_1_2 the caller still gets a LetterBuilder reference, but its overrides come
            // from the LetterBuilder_1_2 subclass.
            switch (version)
            {
                case PackageVersion.Ver_1_0: // старая версия пакета 
                    return new LetterBuilder( senderID, senderRole, recipientID, recipientRole, pfrTimeZone,
                                              cryptoService, senderSystem );
                case PackageVersion.Ver_1_2: return new LetterBuilder_1_2(
                    senderID, senderRole, recipientID, recipientRole, pfrTimeZone,
                    cryptoService,
                    senderSystem
                    );
            default:
                throw new InvalidOperationException("LetterBuilder doesn't support version " + version);
            }
        }
    }
}
