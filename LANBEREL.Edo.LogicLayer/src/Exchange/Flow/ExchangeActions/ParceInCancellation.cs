/*
 * Handles an incoming rejection document. CreateDocument stores the package's main document under
 * its declared type and marks the current transaction delivered and inbound. ModifyExchange marks
 * the exchange finished. It adds an outgoing awaiting ЗапросНаУточнениеОстованиеОтвержения
 * transaction and marks the new document's cancelling record Получен;
 * ParceInClarificationCancellation later removes that awaiting transaction.
 */
using System;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using LANBEREL.Utility.Extensions;

    /// <summary>
    /// Действие разбора документа об отвержении.
    /// </summary>
    public class ParceInCancellation : ParceDocument
    {
        /// <summary>
        /// Создает документ.
        /// </summary>
        /// <param name="mainDocContent">Содержимое документа.</param>
        /// <returns>Основной документ транзакции.</returns>
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            // The first package document whose type is in the rule's main document types supplies
            // the file name and the type code, which is cast directly to DocumentType.
            var inputDocument = this.Context.InputBuilder.PackageDescription.AnyFirstDocumentByType(
                this.Context.Environment.TransactionRule.MainDocuments);
            var docType = (DocumentType)inputDocument.DocumentTypeCode;
            var result = this._docRep.CreateNew().Configure(
                inputDocument.OriginalFileName,
                inputDocument.OriginalFileName,
                docType.ToDescription(),
                DateTime.UtcNow,
                docType,
                false).AssociateWithConnection(this._targetConn)
                .AssociateWithContractingParty(this._targetExchange.TargetContractingParty)
                .AssociateMessage(this._targetMessage).AssociateWithTransaction(this._targetTransaction).Done();
            result.ClearContent();
            result.Content.WriteData(mainDocContent);
            this._targetTransaction.Status = TransactionStatus.Delivered;
            this._targetTransaction.Direction = TransactionDirection.In;
            return result;
        }

        /// <summary>
        /// Модификация обмена.
        /// </summary>
        /// <param name="mainDocument">Основной документ транзакции.</param>
        protected override void ModifyExchange(IDocument mainDocument)
        {
            // Base ModifyExchange is not called here, so only the changes below are applied.
            this._targetExchange.Status = DocumentExchangeStatus.Finished;
            // The new transaction goes from the connection's address to the contracting party's
            // address, with empty remaining text fields; the type is passed both as the enum and
            // as its byte code.
            this._targetExchange.AddTransaction(
                this._targetConn.Email,
                this._targetExchange.TargetContractingParty.Email,
                string.Empty,
                string.Empty,
                TransactionDirection.Out,
                TransactionStatus.Awaiting,
                TransactionType.ЗапросНаУточнениеОстованиеОтвержения,
                (byte)TransactionType.ЗапросНаУточнениеОстованиеОтвержения);

            // Here the cancelling record is looked up for the newly created document itself.
            this._summaryService.GetCancellingDocument(mainDocument, this._targetExchange).CancellationState =
                CancellationState.Получен;
        }
    }
}
