/*
 * Builds a request package for the personal-account flow that submits or corrects a full name and
 * SNILS record. It is fixed at Ver_1_2, with exchange type PreRetirementRequest and transaction
 * type Request. Its AddSpecialDocuments adds one request-description XML flagged special. That
 * description names the request file and carries the send time and sender ID. The shown code for
 * this class matches PreRetirementRequestBuilder, apart from the class name.
 */
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using System;
using System.Collections.Generic;
using System.Xml;

namespace LANBEREL.Pfr.Transport.Packaging.Builders
{
    /// <summary>
    /// Формат пакета ЛК:запрос на корректировку как и на внесение записи о ФИО и СНИЛСа
    /// </summary>
    public class CoordFIOandSNILSBuilder : PackageBuilder
    {
        public CoordFIOandSNILSBuilder(
            string senderID,
            ParticipantRole senderRole,
            string recipientID,
            ParticipantRole recipientRole,
            Int16? pfrTimeZone,
            ICryptoService cryptoService,
            string senderSystem
            ) : base(senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem)
        { }

        /// <summary>
        /// Always Ver_1_2; Create does not consult its version argument.
        /// </summary>
        public override PackageVersion Version
        {
            get { return PackageVersion.Ver_1_2; }
        }

        public override ExchangeType ExchangeType
        {
            // The same exchange type as PreRetirementRequestBuilder, so the two packages share
            // that classification.
            get { return Repository.Enums.ExchangeType.PreRetirementRequest; }
        }

        public override TransactionType TransactionType
        {
            get { return TransactionType.Request; }
        }

        /// <summary>
        /// Only recepientThumbprint is read; subject, responseTo and categoty do not change the
        /// description.
        /// </summary>
        public override IEnumerable<PackageFile> AddSpecialDocuments(string recepientThumbprint, string subject,
            string responseTo, PFRLetterKind categoty)
        {
            var xmlDescription = new RequestDescriptionXml();
            // The send time is the current PFR time, formatted by ToPRFDateTimeString.
            xmlDescription.SendDateTime = CurrentPFRTime.ToPRFDateTimeString();
            // The description always names the same fixed request file name, whatever primary
            // files were added.
            xmlDescription.FileName = "запрос.xml";
            xmlDescription.OrganizationNumber = SenderID;

            PackageFile result;
            using (var xmlStream = new System.IO.MemoryStream())
            {
                xmlDescription.Save(xmlStream);
                // Resetting Position to 0 has the same effect as Seek to the beginning, so
                // AddDocument reads the whole XML.
                xmlStream.Position = 0;
                result = AddDocument(xmlStream, false, string.Empty, ContentType.Xml,
                    DocumentType.RequestDescription, PFRDocumentType.None,
                    true, true, recepientThumbprint);
            }
            // Flagged special before return; the list always holds this single file.
            result.IsSpecialFile = true;
            return new List<PackageFile> { result };
        }

        /// <summary>
        /// Формирует пакет
        /// </summary>
        public static CoordFIOandSNILSBuilder Create(
            string senderID, 
            ParticipantRole senderRole, 
            string recipientID,
            ParticipantRole recipientRole, 
            short? pfrTimeZone, 
            PackageVersion version, 
            CryptoService cryptoService, 
            string senderSystem
            )
        {
            // The version parameter is ignored and every call returns this class. The
            // CryptoService argument is accepted because it is passed where the constructor
            // expects ICryptoService.
            return new CoordFIOandSNILSBuilder(senderID, senderRole, recipientID, recipientRole, pfrTimeZone, cryptoService, senderSystem);
        }
    }
}
