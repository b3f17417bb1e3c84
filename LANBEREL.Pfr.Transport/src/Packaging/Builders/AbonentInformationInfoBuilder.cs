/*
 * Builds the version 1.0 information-exchange package that carries abonent documents. Primary
 * files are added through the PackageBuilder base. AddSpecialDocuments then writes an XML
 * description listing those files and adds it to the package as one more file flagged special. The
 * static Create factory returns this class for Ver_1_0 and AbonentInformationInfoBuilder_1_2 for
 * Ver_1_2, so callers get version-specific behaviour through one base type. AddSpecialDocuments
 * reads the primary files at the moment it runs, so it must be called after all of them have been
 * added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.Transport.Packaging.Builders
{
    /// <summary>
    /// Формат пакета Документы (ведомости/ протоколы/ сведения) в TORDALOR версии 1.0
    /// </summary>
    public class AbonentInformationInfoBuilder : PackageBuilder
    {
        /// <summary>
        /// Version 1.0 builder for the abonent information documents package; Create picks the 1.2
        /// subclass for Ver_1_2.
        /// </summary>
        public AbonentInformationInfoBuilder(string senderID, ParticipantRole senderRole, string recipientID, ParticipantRole recipientRole,
            short? pfrTimeZone, ICryptoService cryptoService, string senderSystem)
            : base(senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem)
        { }
        
        /// <summary>
        /// Always Ver_1_0 in this class; Create picks the concrete type instead of passing the
        /// version in.
        /// </summary>
        public override PackageVersion Version
        {
            get { return PackageVersion.Ver_1_0; }
        }

        public override ExchangeType ExchangeType
        {
            get { return ExchangeType.Information; }
        }

        public override TransactionType TransactionType
        {
            get { return TransactionType.Information; }
        }

        /// <summary>
        /// Only recepientThumbprint is read here. The description is stamped with the current PFR
        /// time and SenderID.
        /// </summary>
        public override IEnumerable<PackageFile> AddSpecialDocuments(string recepientThumbprint, string subject, string responseTo, 
            PFRLetterKind categoty)
        {
            var xmlDescription = new DocumentsDescriptionXml(CurrentPFRTime, SenderID);
            // Each primary file becomes one pack entry holding its ID and original name. With no
            // primary files the description is still added, with an empty pack list.
            foreach (var f in _package.GetPrimaryFiles())
            {
                xmlDescription.Packs.Add(new PackItemXml(f.ID, f.OriginalName));
            }


            PackageFile result;
            using (var xmlStream = new MemoryStream())
            {
                xmlDescription.Save(xmlStream);
                // Rewinds after Save so that AddDocument reads the XML from the start, not from
                // the end of the written data.
                xmlStream.Seek(0, SeekOrigin.Begin);
                result = AddDocument(xmlStream, false, string.Empty, ContentType.Xml, DocumentType.Description,
                    PFRDocumentType.None, true, true, recepientThumbprint);
            }
            // The returned list always holds exactly this one description file.
            result.IsSpecialFile = true;
            return new List<PackageFile> { result };
        }

        /// <summary>
        /// Формирует пакет соответствующей версии
        /// </summary>
        public static AbonentInformationInfoBuilder Create(string senderID, ParticipantRole senderRole, string recipientID,
            ParticipantRole recipientRole, short? pfrTimeZone, PackageVersion version, ICryptoService cryptoService, string senderSystem)
        {
            // Only Ver_1_0 and Ver_1_2 are supported; any other version throws instead of
            // falling back.
            switch (version)
            {
                case PackageVersion.Ver_1_0:
                    return new AbonentInformationInfoBuilder(senderID, senderRole, recipientID, recipientRole, 
                        pfrTimeZone, cryptoService, senderSystem);

                case PackageVersion.Ver_1_2:
                    return new AbonentInformationInfoBuilder_1_2(senderID, senderRole, recipientID, recipientRole, 
                        pfrTimeZone, cryptoService, senderSystem);

                default:
                    // ToString gives the enum member name, or its number if the value is not a
                    // defined member.
                    throw new InvalidOperationException("AbonentInformationInfoBuilder doesn't support version " + version.ToString());
            }
        }
    }
}
