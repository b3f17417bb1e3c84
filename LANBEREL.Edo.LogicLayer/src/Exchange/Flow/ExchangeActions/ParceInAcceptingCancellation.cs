/*
 * Handles an incoming document that accepts a rejection. CreateDocument stores the package's main
 * document under its declared type and marks the current transaction delivered and inbound.
 * ModifyExchange then drops the awaiting ОтветНаОстованиеОтвержения transactions. It finds the
 * earlier ОтветСОтвержениемПОА document whose file name matches the new document and marks its
 * cancelling record Cancelled, throwing if no such document exists.
 */
using System;
using System.IO;
using System.Linq;
using LANBEREL.Edo.DAL.Builders;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using LANBEREL.Utility.Extensions;

    /// <summary>
    /// Действие разбора документа об согласии с отвержением.
    /// </summary>
    public class ParceInAcceptingCancellation : ParceDocument
    {
        /// <summary>
        /// Создает документ.
        /// </summary>
        /// <param name="mainDocContent">Содержимое документа.</param>
        /// <returns>Основной документ транзакции.</returns>
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            // Name and type come from the first package document whose type is in the rule's main
            // document types.
            var inputDocument = this.Context.InputBuilder.PackageDescription.AnyFirstDocumentByType(
                this.Context.Environment.TransactionRule.MainDocuments);
            // The numeric code in the package is cast straight to DocumentType, and its
            // description becomes the document title.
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
            base.ModifyExchange(mainDocument);
            // ToArray fixes the set to remove before RelatedTransactions is reassigned from the
            // same collection.
            var transactions =
                this._targetExchange.RelatedTransactions.Where(
                    t =>
                    t.Type == TransactionType.ОтветНаОстованиеОтвержения
                    && t.Status == TransactionStatus.Awaiting).ToArray();
            this._targetExchange.RelatedTransactions =
                this._targetExchange.RelatedTransactions.Except(transactions).ToArray();

            // Names are compared in lower case without extension, so "Doc_1.XML" matches
            // "doc_1.sgn" (both give "doc_1"); SingleOrDefault throws if more than one such
            // document matches.
            var cancellationDocument =
                this._targetExchange.RelatedTransactions.Where(t => t.Type == TransactionType.ОтветСОтвержениемПОА).
                    SelectMany(t => t.RelatedDocuments).
                    SingleOrDefault(d => Path.GetFileNameWithoutExtension(d.OriginalName.ToLower()) == Path.GetFileNameWithoutExtension(mainDocument.OriginalName.ToLower()));

            if (cancellationDocument == null)
            {
                throw new Exception(
                    string.Format(
                        "В документообороте не найдено ПОА {0}", mainDocument.OriginalName));
            }

            // The state is set on the cancelling record the summary service returns for the
            // matched document, not on the new document.
            this._summaryService.GetCancellingDocument(cancellationDocument, this._targetExchange).CancellationState =
                CancellationState.Cancelled;
        }

    }
}
