/*
 * Turns an incoming package that describes a customer invoice into a stored document. CanExecute
 * accepts the package when at least one described document has a customer-invoice type.
 * CreateDocument builds a document from that entry's names and type, links it to the current
 * connection, contracting party, message and transaction, writes the main content and lets the
 * summary service set its form info.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using Edo.DAL.Entities;
    using Edo.LogicLayer.Utility;
    using Edo.Repository.Enums;
    using System;
    using System.Linq;
    using LANBEREL.Utility.Extensions;

    public class ParceAnswer : ParceDocument
    {
        #region Class Methods (2)

        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            // Single throws if the package describes no customer invoice or more than one.
            // CanExecute's Any check rules out only the zero case.
            var docInfo = Context.InputBuilder.PackageDescription.Documents.Single(d => DocumentHelper.IsCustomerInvoice((DocumentType)d.DocumentTypeCode));

            // Both the stored name and the original name come from the package entry's
            // OriginalFileName. The description and document type also come from that entry.
            var sellerTitle = _docRep.CreateNew()
                .Configure(
                    docInfo.OriginalFileName,
                    docInfo.OriginalFileName,
                    docInfo.DocumentUserDescription,
                    DateTime.UtcNow,
                    (DocumentType)docInfo.DocumentTypeCode,
                    false)
                .AssociateWithConnection(_targetConn)
                .AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                .AssociateMessage(_targetMessage)
                .AssociateWithTransaction(_targetTransaction).Done();


            // Unlike most parsers here, no ClearContent call comes before the write.
            sellerTitle.Content.WriteData(mainDocContent);
            _summaryService.SetFormInfo(sellerTitle);
            return sellerTitle;
        }

        protected override bool CanExecute()
        {
            return Context.InputBuilder.PackageDescription.Documents.Any(d => DocumentHelper.IsCustomerInvoice((DocumentType)d.DocumentTypeCode));
        }

        #endregion
    }

}
