/*
 * Stores an incoming title document and closes the requests it answers. CreateDocument records the
 * package's main document under its declared type and marks the current transaction delivered
 * without changing its direction. ModifyExchange runs the base changes, then removes every
 * ЗапросТитулаПокупателя and ПродлениеСрокаПредоставленияПоДокументу transaction from the
 * exchange.
 */
using System;
using System.Linq;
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
    /// Действие разбора титула продавца.
    /// </summary>
    public class ParceInCustomerTitle : ParceDocument
    {
        /// <summary>
        /// Name, title and type are taken from the first package document whose type is one of the
        /// rule's main document types; the numeric type code is cast directly to DocumentType.
        /// </summary>
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            var inputDocument = Context.InputBuilder.PackageDescription.AnyFirstDocumentByType(Context.Environment.TransactionRule.MainDocuments);
            var docType = (DocumentType)inputDocument.DocumentTypeCode;
            IDocument result = _docRep.CreateNew().Configure(
                inputDocument.OriginalFileName,
                inputDocument.OriginalFileName,
                docType.ToDescription(),
                DateTime.UtcNow,
                docType,
                false).AssociateWithConnection(_targetConn).AssociateWithContractingParty(_targetExchange.TargetContractingParty).AssociateMessage(_targetMessage).AssociateWithTransaction(_targetTransaction).Done();
            result.ClearContent();
            result.Content.WriteData(mainDocContent);
            _targetTransaction.Status = TransactionStatus.Delivered;
            return result;
        }

        /// <summary>
        /// Модификация обмена.
        /// </summary>
        /// <param name="mainDocument">Основной документ транзакции.</param>
        protected override void ModifyExchange(IDocument mainDocument)
        {
            base.ModifyExchange(mainDocument);
            // Status is not checked, so requests of these two types are removed whether delivered
            // or awaiting.
            var transactions =
                _targetExchange.RelatedTransactions.Where(
                    t =>
                    t.Type == TransactionType.ЗапросТитулаПокупателя
                    || t.Type == TransactionType.ПродлениеСрокаПредоставленияПоДокументу).ToArray();
            _targetExchange.RelatedTransactions = _targetExchange.RelatedTransactions.Except(transactions).ToArray();
        }

    }
}
