/*
 * Looks up outgoing top-level tax documents through the repository, and every query runs inside a
 * read-only unit-of-work scope. Lookups go by correction number, year and period, by identifier,
 * by original file name, or by a form filter; the first three parameters can also be parsed out of
 * a file name. Form and period lists come from the form schemas facade. For the inventory list,
 * each document found is paired with its status and the form periods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Опись документов: поиск исходящих документов налоговой по форме, номеру корректировки,
    /// году и периоду и имена их файлов.
    /// </summary>
    public class InventoryService : IInventoryService
    {
        private readonly IFormSchemasFacade _schemasFacade;
        private readonly ITaxDalFacade _dalFacade;
        private readonly ITaxUoWService _uowService;
        private readonly IDocInfrastructureStatusService _statusService;

        public InventoryService(IFormSchemasFacade schemasFacade, ITaxDalFacade dalFacade, ITaxUoWService uowService, IDocInfrastructureStatusService statusService)
        {
            _schemasFacade = schemasFacade;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _statusService = statusService;
        }

        public string GetDocumentNameByParam(int? korrNumber, int? year, int? period)
        {
            // ByParams orders by creation date descending, so the name of the newest matching
            // document is returned; the result is null when nothing matches.
            var document = QueryDocuments(ByParams(korrNumber, year, period)).FirstOrDefault();
            return document == null ? null : document.OriginalName;
        }

        public string GetDocumentNameById(Guid docId)
        {
            var document = QueryDocuments(new TaxDocumentQueryParam { Identifiers = new[] { docId.ToString() } }).FirstOrDefault();
            return document == null ? null : document.OriginalName;
        }

        /// <summary>
        /// Разбирает имя Name_Year_Period_Adjust[.xml] и проверяет, что такой документ есть.
        /// </summary>
        public bool GetParamsIfXmlExists(string originalFileName, out int? korrNumber, out int? year, out int? period)
        {
            // The out values start as null, so a failed parse leaves them null; after a good parse
            // they stay set even if no matching document exists.
            korrNumber = year = period = null;
            // A null name counts as empty, which splits into one part and fails the length check.
            var name = Path.GetFileNameWithoutExtension(originalFileName ?? string.Empty);
            var parts = name.Split('_');
            int adjust, y, p;
            // Parts are read from the end, so the leading name may itself contain underscores, and
            // at least one name part is required; for "A_B_15_21_2", adjust is 2, period is 21 and
            // year is 15.
            if (parts.Length < 4
                || !int.TryParse(parts[parts.Length - 1], out adjust)
                || !int.TryParse(parts[parts.Length - 2], out p)
                || !int.TryParse(parts[parts.Length - 3], out y))
            {
                return false;
            }

            korrNumber = adjust;
            year = y;
            period = p;
            var query = ByParams(korrNumber, year, period);
            using (_uowService.GetReadonlyScope())
            {
                return _dalFacade.Repositories.DocumentRepository.QueryExists(query);
            }
        }

        public IEnumerable<IDocumentForInventoryAdapter> GetDocumentsByFilter(IReportingInfo selectedForm = null, int? korrNumber = null, int? reportingYear = null, IReportingPeriod selectedReportingPeriod = null)
        {
            var query = new TaxDocumentQueryParam
            {
                IsTopDocument = true,
                Direction = Direction.Outgoing,
                KndCollection = selectedForm == null ? null : new[] { selectedForm.Identifier },
                CorrectionNumber = korrNumber,
                Year = reportingYear,
                PeriodCodes = selectedReportingPeriod == null ? null : new[] { selectedReportingPeriod.PeriodCode }
            };
            // With a form chosen, only its periods are used; otherwise the periods of all forms
            // are merged and deduplicated by PeriodCode, keeping the first one seen.
            var periods = selectedForm != null
                ? GetReportingPeriods(selectedForm).ToList()
                : GetAllFormsInfo().SelectMany(f => GetReportingPeriods(f)).GroupBy(p => p.PeriodCode).Select(g => g.First()).ToList();

            // Every adapter receives the same period list and the status computed for its own
            // document.
            return QueryDocuments(query)
                .Select(d => (IDocumentForInventoryAdapter)new DocumentForInventoryAdapter(d, periods, _statusService.GetStatementStatusOf(d), d.Name))
                .ToList();
        }

        /// <summary>
        /// Опись отправлена, если отправлен исходящий документ с этим именем файла.
        /// </summary>
        public bool IsInventorySend(string documentName)
        {
            // A null or empty name gives false without any query; otherwise any outgoing document
            // with that original name and a SentReceiveDate counts.
            if (string.IsNullOrEmpty(documentName))
                return false;
            return QueryDocuments(new TaxDocumentQueryParam { OriginalName = documentName, Direction = Direction.Outgoing })
                .Any(d => d.SentReceiveDate.HasValue);
        }

        public IEnumerable<IReportingInfo> GetAllFormsInfo()
        {
            return _schemasFacade.GetAllInfosForCreating(null);
        }

        public IEnumerable<IReportingPeriod> GetReportingPeriods(IReportingInfo info, int? year = null)
        {
            // Without a year, the facade's period list that is not tied to a year is used.
            return year.HasValue ? _schemasFacade.GetPeriodsFor(info, year.Value) : _schemasFacade.GetPeriodsFor(info);
        }

        private static TaxDocumentQueryParam ByParams(int? korrNumber, int? year, int? period)
        {
            return new TaxDocumentQueryParam
            {
                IsTopDocument = true,
                Direction = Direction.Outgoing,
                CorrectionNumber = korrNumber,
                Year = year,
                PeriodCodes = period.HasValue ? new[] { period.Value.ToString() } : null,
                OrderByCreationDate = OrderBy.Desc
            };
        }

        private List<IDocument> QueryDocuments(TaxDocumentQueryParam query)
        {
            using (_uowService.GetReadonlyScope())
            {
                // ToList runs inside the scope, so the documents and their tax includes are loaded
                // before the scope is disposed.
                return _dalFacade.Repositories.DocumentRepository.Query(query, _dalFacade.Includes.DocumentIncludes.IncludeTax).ToList();
            }
        }
    }
}
