/*
 * Builds the rows for choosing a sent report to clarify: outgoing exchanges of the company's
 * connections in the reporting year, narrowed by the chosen form's document type and, for reports
 * that are not monthly, by period code. The query runs in a suppressed-transaction scope, and each
 * exchange becomes a document adapter; the rows are sorted by description.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pfr.Module.Views
{
    public partial class SendClarificationViewModel
    {
        /// <summary>
        /// Finds the sent reports of the company's connections that match the chosen form, year
        /// and period, as rows of the list.
        /// </summary>
        private List<IDocumentAdapter> HandleDisplayDocumentsEvent()
        {
            // Null when no form is chosen or no form's reporting info carries its identifier; the
            // document type filter is then dropped.
            var formInfo = SelectedForm == null
                ? null
                : _formRepository.GetAll().FirstOrDefault(f => f.ReportingInfo != null && f.ReportingInfo.Identifier == SelectedForm.Identifier);
            // The period type's numeric value as text, so a value of 3 gives "3"; null for monthly
            // reports or when no period is chosen, which turns the period filter off.
            var periodCode = SelectedReportingPeriod == null || IsMonthlyReport
                ? null
                : ((int)SelectedReportingPeriod.PeriodType).ToString();
            var statusDetector = new DocumentStatusDetector();

            // ToList runs inside this scope, so the query has finished before the scope ends.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
            {
                var exchanges = _dalFacade.Repositories.ExchangeRepository.Query(new PfrExchangeQueryParam
                    {
                        RelatedConnectionsIdentifiers = _connections.Select(c => c.Identifier.ToString()).ToList(),
                        Direction = Direction.Outgoing,
                        Year = ReportingYear,
                        WithDocumentType = formInfo == null ? (LANBEREL.Pfr.Repository.Enums.PFRDocumentType?)null : formInfo.DocumentType,
                    },
                    _dalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments)
                    .Where(e => periodCode == null || e.PeriodCode == periodCode)
                    .ToList();

                return SortByDescription(exchanges.Select(e => (IDocumentAdapter)new DocumentAdapter(
                        e, _docSummarySvc.GetDescription(e), statusDetector.Get(e), _codesRep.GetRegionName, () => GetPeriod(e), formInfo != null)))
                    .ToList();
            }
        }
    }
}
