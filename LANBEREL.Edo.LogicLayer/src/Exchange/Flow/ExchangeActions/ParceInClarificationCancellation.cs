/*
 * Handles an incoming clarification request for a rejection. CreateDocument stores the package's
 * main document under its declared type and marks the current transaction delivered and inbound.
 * ModifyExchange removes the awaiting ЗапросНаУточнениеОстованиеОтвержения transactions, such as
 * the one added by ParceInCancellation. It reads the rejected file's name from the new document's
 * content and finds the ОтветСОтвержениемПОА document with that name. It then marks that
 * document's cancelling record Rejected. A missing name or an unmatched document raises an
 * exception, after the transactions have already been removed.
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
    /// Действие разбора запроса на уточнение отвержения.
    /// </summary>
    public class ParceInClarificationCancellation : ParceDocument
    {
        /// <summary>
        /// Создает документ.
        /// </summary>
        /// <param name="mainDocContent">Содержимое документа.</param>
        /// <returns>Основной документ транзакции.</returns>
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            // Name and type come from the first package document whose type is in the rule's main
            // document types; the type code is cast directly to DocumentType.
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
            base.ModifyExchange(mainDocument);
            // ToArray fixes the set to remove before RelatedTransactions is reassigned.
            var transactions =
                this._targetExchange.RelatedTransactions.Where(
                    t =>
                    t.Type == TransactionType.ЗапросНаУточнениеОстованиеОтвержения
                    && t.Status == TransactionStatus.Awaiting).ToArray();
            this._targetExchange.RelatedTransactions =
                this._targetExchange.RelatedTransactions.Except(transactions).ToArray();

            // The `as string` cast yields null when the parameter is absent or is not a string,
            // which the next check treats like an empty name.
            var cancellationFileName =
                this.SearchParamService.GetParamValue(
                    mainDocument.Content, TaxParamNames.Document_IdentificatorOfAnnul) as string;

            if (string.IsNullOrEmpty(cancellationFileName))
            {
                throw new Exception("В УОУ не указано имя отвергаемого файла ПОА");
            }

            // Lower-cased names without extension are compared, so a parameter "ON_X.xml" matches
            // a stored "on_x.XML"; SingleOrDefault throws if several documents match.
            var cancellationDocument =
                this._targetExchange.RelatedTransactions.Where(t => t.Type == TransactionType.ОтветСОтвержениемПОА).
                    SelectMany(t => t.RelatedDocuments).
                    SingleOrDefault(
                        d => Path.GetFileNameWithoutExtension(d.OriginalName.ToLower()) == Path.GetFileNameWithoutExtension(cancellationFileName.ToLower()));

            if (cancellationDocument == null)
            {
                throw new Exception(
                    string.Format("В документообороте не найдено ПОА {0}", cancellationFileName));
            }

            // The state is set on the cancelling record for the referenced earlier document, not
            // on the request just received.
            this._summaryService.GetCancellingDocument(cancellationDocument, this._targetExchange).CancellationState =
                CancellationState.Rejected;
        }

    }
}
