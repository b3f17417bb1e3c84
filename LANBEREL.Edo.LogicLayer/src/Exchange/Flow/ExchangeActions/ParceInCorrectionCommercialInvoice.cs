/*
 * Handles incoming correction documents. Document construction and attachment counting work as in
 * the invoice action; only the set of main document types that CanExecute accepts differs.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;


namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    public class ParceInCorrectionCommercialInvoice : ParceDocument
    {
        /// <summary>
        /// The entity takes the main description's original file name, the type's description and
        /// the current UTC time. It is linked to the resolved connection, counterparty, message and
        /// transaction, and its content is replaced with the received bytes.
        /// </summary>
        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            var documentInfo = Context.InputBuilder.PackageDescription.AnyFirstDocumentByType(Context.Environment.TransactionRule.MainDocuments);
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
        /// Only the five listed types, compared by string value, are accepted; any other main
        /// document makes the base Execute cancel the action.
        /// </summary>
        protected override bool CanExecute()
        {
            var target = Context.InputBuilder.PackageDescription.AnyFirstDocumentByType(Context.Environment.TransactionRule.MainDocuments);
            return      target.DocumentType == DocumentType.ImproveEstimateParnterInfo.ToStringValue()
                     || target.DocumentType == DocumentType.ImprovementOfEstimatedUPDInvoiceCorrection.ToStringValue()
                     || target.DocumentType == DocumentType.InvoiceVATCorrection2021.ToStringValue()
                     || target.DocumentType == DocumentType.CorrectionInvoiceVAT2019.ToStringValue()
                     || target.DocumentType == DocumentType.CorrectionUAV2019.ToStringValue();
        }

        /// <summary>
        /// Once the base has created the attachments, each one on the document adds one to the
        /// company's Incoming counter and one to its Total counter.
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
