/*
 * Builds the pre-retirement request package, fixed at Ver_1_2, with exchange type
 * PreRetirementRequest and transaction type Request. Its one special file is a request-description
 * XML that names the request file and carries the current PFR send time and the sender ID. The
 * description does not list the primary files, so AddSpecialDocuments does not depend on when they
 * were added. The Create factory always returns this class.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Pfr.DAL.Enums;

namespace LANBEREL.Pfr.Transport.Packaging.Builders
{
    public class PreRetirementRequestBuilder : PackageBuilder
    {
        public PreRetirementRequestBuilder(
            string senderID,
            ParticipantRole senderRole,
            string recipientID,
            ParticipantRole recipientRole,
            Int16? pfrTimeZone,
            ICryptoService cryptoService,
            string senderSystem) : base(senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem)
        { }
        
        public override PackageVersion Version
        {
            // Fixed at Ver_1_2; there is no 1.0 form of this builder.
            get { return PackageVersion.Ver_1_2; }
        }

        public override ExchangeType ExchangeType
        {
            get { return ExchangeType.PreRetirementRequest; }
        }

        public override TransactionType TransactionType
        {
            get { return TransactionType.Request; }
        }

        /// <summary>
        /// Only recepientThumbprint is read; subject, responseTo and categoty are not used in the
        /// description.
        /// </summary>
        public override IEnumerable<PackageFile> AddSpecialDocuments(string recepientThumbprint, string subject,
            string responseTo, PFRLetterKind categoty)
        {
            var xmlDescription = new RequestDescriptionXml();
            // The send time comes from CurrentPFRTime, formatted by ToPRFDateTimeString.
            xmlDescription.SendDateTime = CurrentPFRTime.ToPRFDateTimeString();
            // The file name is a fixed literal, the same in every package.
            xmlDescription.FileName = "запрос.xml";
            xmlDescription.OrganizationNumber = SenderID;

            PackageFile result;
            using (var xmlStream = new System.IO.MemoryStream())
            {
                xmlDescription.Save(xmlStream);
                // Rewinds the stream so that AddDocument reads the saved XML from its first byte.
                xmlStream.Position = 0;
                result = AddDocument(xmlStream, false, string.Empty, ContentType.Xml,
                    DocumentType.RequestDescription, PFRDocumentType.None,
                    true, true, recepientThumbprint);
            }
            // The returned list holds exactly one element, this description flagged special.
            result.IsSpecialFile = true;
            return new List<PackageFile> { result };
        }

        /// <summary>
        /// Формирует пакет
        /// </summary>
        public static PreRetirementRequestBuilder Create(
            string senderID,
            ParticipantRole senderRole,
            string recipientID,
            ParticipantRole recipientRole,
            short? pfrTimeZone,
            PackageVersion version,
            CryptoService cryptoService,
            string senderSystem)
        {
            // The version argument is not consulted, so Ver_1_0 or any other value still yields
            // this Ver_1_2 builder.
            return new PreRetirementRequestBuilder(senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem);
        }
    }
}
