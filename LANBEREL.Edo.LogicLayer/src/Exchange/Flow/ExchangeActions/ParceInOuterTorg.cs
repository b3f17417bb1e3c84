/*
 * Stores an incoming change notification as a document. CreateDocument is the only override: it
 * records the package's main document under its declared type and marks the current transaction
 * delivered. Exchange changes come entirely from ParceDocument.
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
    /// Действие разбора входящего документа "Уведомление о внесении изменения в документ".
    /// </summary>
    public class ParceInOuterTorg : ParceDocument
    {
        /// <summary>
        /// The first package document whose type is in the rule's main document types gives the
        /// file name, title and type; its numeric code is cast directly to DocumentType.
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
    }
}
