/*
 * Builds letter packages: the package is always reported as a RespondentLetter exchange with the
 * Letter transaction and version Ver_1_1. AddLetterDescription adds the letter's XML description
 * as a document.
 */
using TORDALOR.FSGS.Repository.Packaging;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Fsgs.Repository.Xml;
using System.Collections.Generic;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Fsgs.Repository.Packaging.Builders
{
    /// <summary>
    /// Построитель пакета "Письмо"
    /// </summary>
    internal class LetterBuilder : PackageBuilder
    {
        public override ExchangeType ExchangeType
        {
            get { return ExchangeType.RespondentLetter; }
        }

        public override TransactionType TransactionType
        {
            get { return TransactionType.Letter; }
        }

        public override PackageVersion Version
        {
            get { return PackageVersion.Ver_1_1; }
        }


        public LetterBuilder(string senderID, ParticipantRole senderRole, string recipientID, 
                            ParticipantRole recipientRole, short? fsgsTimeZone, ICryptoService cryptoService, string senderSystem, string recipientDivisionIdentifier, string senderDivisionIdentifier)
            : base(senderID, senderRole, recipientID, recipientRole, fsgsTimeZone, cryptoService, senderSystem, recipientDivisionIdentifier, senderDivisionIdentifier)
        {
        }

        /// <summary>
        /// Fills a LetterDescriptionXml with subject, category and responseTo, serializes it
        /// through ToBytes and adds the bytes as an XML LetterDescription document for
        /// recipientCerts. The returned file is then flagged IsSpecialFile. Each call adds one more
        /// description document.
        /// </summary>
        public void AddLetterDescription(string subject, string category, string responseTo, IEnumerable<string> recipientCerts)
        {
            var description = new LetterDescriptionXml();
            description.Subject = subject;
            description.Category = category;
            description.ResponseTo = responseTo;
            var file = AddDocument(description.ToBytes(), ContentType.Xml, DocumentType.LetterDescription, true, false, recipientCerts);
            file.IsSpecialFile = true;
        }
    }
}
