/*
 * Handles incoming invoices and transfer documents. CanExecute accepts the package only when its
 * main document has one of the listed types. CreateDocument builds the entity linked to the
 * connection, counterparty, message and transaction that the base Execute resolved, and
 * ProcessAttachments adds statistics for each attachment.
 */
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Repository.DAL.Entities;
using System;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;

namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    public class ParceInCommercialInvoice : ParceDocument
    {
        /// <summary>
        /// The same main description the base used is read again, so the type and file name match
        /// the bytes passed in. The original file name is used for both names and the type's
        /// description as the document description, then the content is replaced with the received
        /// bytes before SetFormInfo runs.
        /// </summary>
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            var documentInfo = Context.InputBuilder.PackageDescription.AnyFirstDocumentByType(Context.Environment.TransactionRule.MainDocuments);
            // The numeric code is cast straight to the enum, so an unknown code gives an unnamed
            // enum value rather than an error.
            var type = (DocumentType)documentInfo.DocumentTypeCode;
            var fileName = documentInfo.OriginalFileName;
            var newDocument = _docRep.CreateNew()
                                     .Configure(fileName, fileName, type.ToDescription(), DateTime.UtcNow, type, false)
                                     .AssociateWithConnection(_targetConn)
                                     .AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                                     .AssociateMessage(_targetMessage)
                                     .AssociateWithTransaction(_targetTransaction)
                                     .Done();
            newDocument.ClearContent();
            newDocument.Content.WriteData(mainDocContent);
            _summaryService.SetFormInfo(newDocument);

            _targetTransaction.Status = TransactionStatus.Delivered;
            return newDocument;
        }

        /// <summary>
        /// Context is already set here because the base calls ConfigureAction before CanExecute.
        /// </summary>
        protected override bool CanExecute()
        {
            var target = Context.InputBuilder.PackageDescription.AnyFirstDocumentByType(Context.Environment.TransactionRule.MainDocuments);
            // Only the listed invoice and transfer document types, and the seller invoices and bills
            // that this program sends in invoice exchanges, are processed; any other main document
            // cancels the action.
            var type = (DocumentType)target.DocumentTypeCode;
            // The first three checks use the numeric code; the rest compare the description's type
            // string with each type's StringValue.
            return      type.IsSellerInvoice() || type == DocumentType.BillOnProduct || type == DocumentType.BillOnEmployeeDefinition
                     || target.DocumentType == DocumentType.CommercialInvoice.ToStringValue()
                     || target.DocumentType == DocumentType.UniversalTransferDocument.ToStringValue()
                     || target.DocumentType == DocumentType.DocNonformalized_nt.ToStringValue()
                     || target.DocumentType == DocumentType.InvoiceVAT.ToStringValue()
                     || target.DocumentType == DocumentType.InvoiceVAT2019.ToStringValue()
                     || target.DocumentType == DocumentType.InvoiceVAT2021.ToStringValue()
                     || target.DocumentType == DocumentType.InvoiceVAT5128.ToStringValue()
                     || target.DocumentType == DocumentType.DocReceivedServicesWorksRights.ToStringValue();
        }

        /// <summary>
        /// After the base has added the attachments, each attachment on the document adds one to
        /// the company's Incoming and Total counters, so three attachments add three to each.
        /// </summary>
        protected override void ProcessAttachments(ActionContext context, IPackage inputPackage, IDocument newDocument)
        {
            base.ProcessAttachments(context, inputPackage, newDocument);
            foreach (var attachment in newDocument.Attachments)
            {
                _reportingStatistic.IncrementCounter(_targetConn.Company, CounterType.Incoming);
                _reportingStatistic.IncrementCounter(_targetConn.Company, CounterType.Total);
            }
        }
    }
}
