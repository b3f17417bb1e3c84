/*
 * Handles an incoming receipt notice and runs in its own separate transaction. CreateDocument
 * stores the main document as ДокументПолученияУведомленияПеречняУточнения with an empty title.
 * ModifyExchange drops one awaiting deadline-extension transaction without calling the base.
 * ProcessAttachments matches each notice in the package to the attachment with the same file name
 * on the letter document of the exchange's first transaction. It marks that attachment signed and
 * verifies the notice's signature against the attachment content. The signature is then stored as
 * the counterparty's, with its certificate thumbprint.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using System;
    using System.IO;
    using System.Linq;
    using DAL.Builders;
    using DAL.Entities;
    using DAL.Enums;
    using Enums;
    using LANBEREL.FormInfrastructure.SearchParamEngine;
    using Repository;
    using Repository.Enums;
    using Repository.ExchangeFlow.ExchangeActions;
    using Repository.Package;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Streams;
    
    /// <summary>
    /// Действие разбора уведомления о получении документа.
    /// </summary>
    public class ParceNoteConfirmOfDocument : ParceDocument
    {
        /// <summary>
        /// Признак выполнения в отдельной транзакции.
        /// </summary>
        protected override bool IsSeparatedTransaction
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Создает документ.
        /// </summary>
        /// <param name="mainDocContent">Содержимое документа.</param>
        /// <returns>Основной документ транзакции.</returns>
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            using (StreamLocator.GetTempStream(mainDocContent))
            {
                IPackageDocumentInfo mainDocument =
                    Context.InputBuilder.PackageDescription.AnyFirstDocumentByType(
                        Context.Environment.TransactionRule.MainDocuments);
                // Unlike the sibling actions, the type is fixed here rather than read from the
                // package, and the title is left empty.
                var resultDocument =
                    this._docRep.CreateNew().Configure(
                        mainDocument.OriginalFileName,
                        mainDocument.OriginalFileName,
                        string.Empty,
                        DateTime.UtcNow,
                        DocumentType.ДокументПолученияУведомленияПеречняУточнения,
                        false).AssociateWithConnection(this._targetConn)
                        .AssociateWithContractingParty(this._targetExchange.TargetContractingParty)
                        .AssociateMessage(this._targetMessage).AssociateWithTransaction(this._targetTransaction)
                        .Done();

                resultDocument.ClearContent();
                resultDocument.Content.WriteData(mainDocContent);
                return resultDocument;
            }
        }

        /// <summary>
        /// Модификация обмена.
        /// </summary> 
        /// <param name="mainDocument">Основной документ транзакции.</param>
        protected override void ModifyExchange(IDocument mainDocument)
        {
            // Only the first awaiting extension transaction is taken, so any further awaiting ones
            // remain in the exchange.
            IDocExTransaction transaction =
                this._targetExchange.RelatedTransactions.FirstOrDefault(
                    t =>
                        t.Type == TransactionType.ПродлениеСрокаПредоставленияПоДокументу
                        && t.Status == TransactionStatus.Awaiting);

            // удаляем связь продления - если она есть
            if (transaction != null)
            {
                this._targetExchange.RelatedTransactions = this._targetExchange.RelatedTransactions.Except(
                    new[] { transaction });
            }
        }

        /// <summary>
        /// Обработка вложений.
        /// </summary>
        /// <param name="context">Текущий контекст выполнения действия.</param>
        /// <param name="inputPackage">Входной пакет.</param>
        /// <param name="newDocument">Новый документ.</param>
        protected override void ProcessAttachments(ActionContext context, IPackage inputPackage, IDocument newDocument)
        {
            // The loop below reads Attachments from this document, so the first transaction must
            // carry a document of a letter type whenever the package contains notices.
            var informingDocument =
                this._targetExchange.FirstTransaction.RelatedDocuments.FirstOrDefault(
                    d => Repository.Constants.LetterDocTypes.Contains(d.Type));

            var notes =
                context.InputBuilder.PackageDescription.DocumentsOfType(
                    DocumentType.ДокументПолученияУведомленияПеречняУточнения);
            // Each notice is matched by exact, case-sensitive file name; a notice with no matching
            // attachment is skipped.
            foreach (IPackageDocumentInfo note in notes)
            {
                IAttachment attachment =
                    informingDocument.Attachments.FirstOrDefault(
                        la => note.OriginalFileName ==
                              la.OriginalName);

                if (attachment.IsNotNull())
                {
                    attachment.AttachmentStatus = AttachmentStatus.Sign;

                    // A viewed attachment is set back to not viewed and counted once in the Total
                    // counter for the connection's company; an unviewed one is not counted again.
                    if (attachment.IsViewed)
                    {
                        attachment.IsViewed = false;
                        this._reportingStatistic.IncrementCounter(
                            this._targetExchange.AssociatedConnection.Company,
                            CounterType.Total);
                    }

                    // Only the first signature listed for the notice is read.
                    using (Stream docSign = inputPackage.GetFile(note.Signatures.First().Name).ContentAsStream)
                    {
                        System.Security.Cryptography.X509Certificates.X509Certificate2 signCert = null;
                        // VerifySign reports the signer's certificate through the ref argument;
                        // null means it could not be determined, and processing stops with an
                        // exception.
                        this._cryptoService.VerifySign(attachment.Content, docSign, ref signCert);
                        if (signCert == null)
                        {
                            throw new Exception("Не удалось определить сертификат подписи УОП");
                        }

                        // The stored signature is typed as the counterparty's and keyed by the
                        // verified certificate's thumbprint.
                        attachment.AddSignature(docSign, signCert.Thumbprint).Type = SignatureType.Контрагента;
                    }
                }
            }
        }
    }
}
