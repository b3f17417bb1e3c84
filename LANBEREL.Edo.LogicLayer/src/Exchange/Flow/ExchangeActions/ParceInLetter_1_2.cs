/*
 * Parses an incoming letter of version 1.02. CreateDocument deserializes the main content into
 * Файл, stores it as a Letter document named after ИдФайл and marks the transaction Commited while
 * the document is built. The parsed letter stays in a field, and UpdateAttachment reads its
 * ОтветнПодп to set each attachment's status, so CreateDocument must run first on the same
 * instance. ModifyExchange deserializes the stored content again. When the letter has attachments
 * and ОтветнПодп parses as true, it adds an outgoing create transaction and an incoming send
 * transaction.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using System;
    using System.IO;
    using System.Linq;
    using Edo.DAL.Entities;
    using Edo.DAL.Enums;
    using global::Edo.Repository.Xml.Format.LETTER_OLD;
    using Edo.Repository.Enums;
    using UnitOfWork;
    using LANBEREL.Utility.Streams;
    using Edo.Repository.ExchangeFlow;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.Converting;

    /// <summary>
    /// Обработка входящего письма
    /// </summary>
    public class ParceInLetter_1_2 : ParceInLetter
    {
        /// <summary>
        /// Holds the letter parsed by the latest CreateDocument call. UpdateAttachment reads it, so
        /// it always reflects the last letter parsed on this instance.
        /// </summary>
        private Файл letter;
        #region Properties (1)

        protected override decimal TargetLetterVersion
        {
            get
            {
                // The base CanExecute compares this value with the Version parameter of the
                // package's main document.
                return 1.02m;
            }
        }

        #endregion

        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            using (var ms = new MemoryStream(mainDocContent))
            {
                this.letter = SerializationService.Deserialize<Файл>(ms);

                // A null ИдФайл gives an empty name. Otherwise an ИдФайл of ABC gives ABC.xml,
                // which is used as both the stored name and the original name.
                var filename = this.letter.ИдФайл.IsNotNull() ? string.Format("{0}.xml", letter.ИдФайл) : string.Empty;

                IDocument newDocument = _docRep.CreateNew()
                                                  .Configure(filename,
                                                             filename,
                                                             string.Empty,
                                                             DateTime.UtcNow,
                                                             DocumentType.Letter,
                                                             false)
                                                  .AssociateWithConnection(_targetConn)
                                                  .AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                                                  .AssociateMessage(_targetMessage)
                                                  .AssociateWithTransaction(_targetTransaction)
                                                  .Done();
                // The content is cleared before writing, so only the given bytes remain.
                newDocument.ClearContent();
                newDocument.Content.WriteData(mainDocContent);

                //Ставим признак обработки транзакции раньше времени, чтобы вложения можно было отмечать как прочитанные в случае сразу необходимости подписания ответа
                _targetTransaction.Status = TransactionStatus.Commited;

                return newDocument;
            }
        }

        protected override void ModifyExchange(IDocument mainDocument)
        {
            // Reads from the stored document content rather than the letter field.
            var letterObj = SerializationService.Deserialize<Файл>(mainDocument.Content);
            // The two transactions are added together or not at all.
            if (this.ReqRespSignForAttach(mainDocument, letterObj))
            {
                // The outgoing transaction goes from the connection's email to the party's email,
                // and the incoming one below goes the other way. Both start as Created, and each
                // passes its own type's byte value as the last argument.
                _targetExchange.AddTransaction(_targetConn.Email, _targetExchange.TargetContractingParty.Email, string.Empty,
                    string.Empty, TransactionDirection.Out, TransactionStatus.Created, TransactionType.CreateInLetterFormal1_2, (byte)TransactionType.CreateInLetterFormal1_2);

                _targetExchange.AddTransaction(_targetExchange.TargetContractingParty.Email, _targetConn.Email, string.Empty,
                    string.Empty, TransactionDirection.In, TransactionStatus.Created, TransactionType.SendOutLetterFormal1_2, (byte)TransactionType.SendOutLetterFormal1_2);
            }
        }

        protected override void UpdateAttachment(IAttachment attachDoc)
        {
            bool respSign;
            // Boolean.TryParse accepts only true or false in any letter case. Null, "1" or any
            // other text leaves the status Unknown.
            if (Boolean.TryParse(letter.Документ.СвПисьм.ОтветнПодп, out respSign) && respSign)
            {
                attachDoc.AttachmentStatus = Edo.DAL.Enums.AttachmentStatus.ConfirmationRequired;
            }
            else
            {
                attachDoc.AttachmentStatus = Edo.DAL.Enums.AttachmentStatus.Unknown;
            }
        }

        private bool ReqRespSignForAttach(IDocument letter, Файл letterObj)
        {
            // A letter without attachments never triggers the extra transactions, whatever
            // ОтветнПодп says.
            if (letter.Attachments.Count() == 0)
            {
                return false;
            }

            var result = false;

            // Uses the same parse rule as UpdateAttachment, so the attachment status and the added
            // transactions agree for the same letter.
            return Boolean.TryParse(letterObj.Документ.СвПисьм.ОтветнПодп, out result) && result;
        }
    }
}
