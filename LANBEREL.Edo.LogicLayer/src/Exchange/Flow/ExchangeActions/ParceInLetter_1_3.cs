/*
 * Parses an incoming letter in format version 1.03. CreateDocument deserializes the main XML into
 * the letter field and creates a Letter document tied to the target connection, counterparty,
 * message and transaction. It then stores the received bytes in that document and sets the
 * transaction to Delivered. UpdateAttachment reads the same field, so it only works after
 * CreateDocument has run on this instance; before that the field is null and the first access
 * throws.
 */
using System;
using System.IO;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using System.Linq;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    /// <summary>
    /// Обработка входящего письма 1.03
    /// </summary>
    public class ParceInLetter_1_3 : ParceInLetter_1_2
    {
        /// <summary>
        /// Holds the most recently parsed letter; each CreateDocument call replaces it, so one
        /// instance serves one letter at a time.
        /// </summary>
        private global::Edo.Repository.Xml.Format.LETTER.Файл letter;

        #region Properties (1)

        protected override decimal TargetLetterVersion
        {
            get
            {
                return 1.03m;
            }
        }

        #endregion

        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            // The stream only feeds the deserializer; the stored content is written from the
            // original byte array, not from this stream.
            using (var ms = new MemoryStream(mainDocContent))
            {
                // Kept in a field because UpdateAttachment reads it later for every attachment.
                letter = SerializationService.Deserialize<global::Edo.Repository.Xml.Format.LETTER.Файл>(ms);
                // A letter without a file identifier gets an empty file name.
                var fileName = letter.ИдФайл.IsNotNull() ? $"{letter.ИдФайл}.xml" : string.Empty;
                // Example: an ИдФайл of X gives X.xml for both name arguments, and the creation
                // time is the UTC time of parsing rather than a date taken from the letter.
                var newDocument = _docRep.CreateNew()
                                         .Configure(fileName, fileName, string.Empty, DateTime.UtcNow, DocumentType.Letter, false)
                                         .AssociateWithConnection(_targetConn)
                                         .AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                                         .AssociateMessage(_targetMessage)
                                         .AssociateWithTransaction(_targetTransaction)
                                         .Done();
                newDocument.ClearContent();
                newDocument.Content.WriteData(mainDocContent);

                _targetTransaction.Status = TransactionStatus.Delivered;
                return newDocument;
            }
        }

        protected override void UpdateAttachment(IAttachment attachDoc)
        {
            // Attachments named in the letter's signature request need an external view; all
            // others need a resolution.
            var target = letter.Документ.СвПисьм.With(c => c.СвТребОтвПодп).With(n => n.НаПодпись);


            if (target.IsNotNull() && target.Any(e => e.Имя == attachDoc.Name))
            {
                attachDoc.AttachmentStatus = AttachmentStatus.ExternalViewRequired;
            }
            else
            {
                attachDoc.AttachmentStatus = AttachmentStatus.ResolutionRequired;
            }
        }
    }
}
