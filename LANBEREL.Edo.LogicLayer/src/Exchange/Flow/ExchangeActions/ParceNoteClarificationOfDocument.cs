/*
 * Parses an incoming notice of the UVUTOCH format. CreateDocument deserializes it into Файл and
 * stores it as a NoteClarificationOfDocument named after ИдФайл. ModifyExchange drops a
 * still-Created CreateNoteClarificationOfDocument transaction from the exchange's related
 * transactions. ProcessAttachments reads the stored notice again and marks attachments of the
 * letter in the exchange's first transaction as UnnecessaryConfirmation, using the notice's text
 * as their comment. Viewed attachments are reset to unviewed.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Edo.DAL.Builders;
    using Edo.DAL.Entities;
    using Edo.DAL.Enums;
    using global::Edo.Repository.Xml.Format.UVUTOCH;
    using Edo.LogicLayer.Enums;
    using Edo.Repository.Enums;
    using Edo.Repository.ExchangeFlow.ExchangeActions;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Streams;

    /// <summary>
    /// Парсинг входящего уведомления об уточнении номера и даты счета-фактуры
    /// </summary>
    public class ParceNoteClarificationOfDocument : ParceDocument
    {
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            // The content is wrapped in a temporary stream only for deserialization. The stream is
            // disposed once the document is built.
            using (Stream noteStream = StreamLocator.GetTempStream(mainDocContent))
            {
                Файл note = SerializationService.Deserialize<Файл>(noteStream);
                // A null ИдФайл yields just ".xml", because string concatenation treats null as
                // empty.
                var filename = note.ИдФайл + ".xml";
                IDocument newDocument = _docRep.CreateNew()
                                                  .Configure(filename,
                                                             filename,
                                                             string.Empty,
                                                             DateTime.UtcNow,
                                                             DocumentType.NoteClarificationOfDocument,
                                                             false)
                                                  .AssociateWithConnection(_targetConn)
                                                  .AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                                                  .AssociateMessage(_targetMessage)
                                                  .AssociateWithTransaction(_targetTransaction).Done();
                newDocument.ClearContent();
                newDocument.Content.WriteData(mainDocContent);

                return newDocument;
            }
        }

        protected override void ModifyExchange(IDocument mainDocument)
        {
            //Убираем транзакцию генерации уведомления из сценария квитирования
            var receiptGenTransaction = _targetExchange.RelatedTransactions.
                                      FirstOrDefault(t => t.Type == TransactionType.CreateNoteClarificationOfDocument && t.Status == TransactionStatus.Created);

            // Only the first matching transaction is removed, and nothing changes if none matches.
            // Except also yields distinct elements, so any duplicate entries collapse to one.
            if (receiptGenTransaction != null)
                _targetExchange.RelatedTransactions = _targetExchange.RelatedTransactions.Except(new[] { receiptGenTransaction });
        }

        protected override void ProcessAttachments(Edo.Repository.ExchangeFlow.ExchangeActions.ActionContext context, Edo.Repository.Package.IPackage inputPackage, IDocument newDocument)
        {
            #region Изменение статуса документов-приложений на UnnecessaryConfirmation

            // The position is reset before reading, since a preceding write can leave it at the
            // end. It is reset again afterwards, so later readers of the content start at the
            // beginning.
            newDocument.Content.Position = 0;
            Файл note = SerializationService.Deserialize<Файл>(newDocument.Content);
            newDocument.Content.Position = 0;

            // The original is the first document of the exchange's first transaction whose type is
            // in LetterDocTypes.
            IDocument originalDocument = _targetExchange.FirstTransaction.RelatedDocuments.
                FirstOrDefault(d => Edo.Repository.Constants.LetterDocTypes.Contains(d.Type));

            var attachments = new List<IAttachment>();
            if (note.Документ.СвУведУточ != null && note.Документ.СвУведУточ.СведПолФайл != null &&
                !string.IsNullOrEmpty(note.Документ.СвУведУточ.СведПолФайл.ИмяПостФайла))
            {
                // Names are compared without their extension. For example, an ИмяПостФайла of
                // report matches an attachment named report.pdf.
                var postedAttachment = originalDocument.Attachments.FirstOrDefault(a => Path.GetFileNameWithoutExtension(a.OriginalName) == note.Документ.СвУведУточ.СведПолФайл.ИмяПостФайла);
                if (postedAttachment != null)
                    attachments.Add(postedAttachment);
            }
            
            // If no file is named or the named one is not found, every attachment of the original
            // letter is marked.
            if (!attachments.Any())//если не указан файл приложения
                attachments.AddRange(originalDocument.Attachments);
            // Without a СвУведУточ block the comment is empty.
            string comment = note.Документ.СвУведУточ != null ? note.Документ.СвУведУточ.ТекстУведУточ : String.Empty;
            foreach (var attachment in attachments)
            {
                attachment.AttachmentStatus = AttachmentStatus.UnnecessaryConfirmation;
                attachment.Comment = comment;
                // Only an attachment that was already viewed is reset to unviewed and adds one to
                // the Total counter. Unviewed attachments change no counter.
                if (attachment.IsViewed)
                {
                    attachment.IsViewed = false;
                    _reportingStatistic.IncrementCounter(_targetExchange.AssociatedConnection.Company, CounterType.Total);
                }
            }
            #endregion
        }
    }
}
