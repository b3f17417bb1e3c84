/*
 * Builds reports as streams. One is a session report for a company in a chosen format for a user
 * login, optionally narrowed by module and by start and end dates. The other is a summary report
 * over the given documents.
 */
namespace LANBEREL.Infrastructure.Interface.Services
{
    using System.Collections.Generic;
    using System.IO;

    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Repository.Enums;

    /// <summary>
    /// Определяет сервис формирования отчетов
    /// </summary>
    public interface ICreateReportService
    {
        Stream CreateSessionReportFor(ICompany forCompany, ModuleType? forModule, System.DateTime? startDate, System.DateTime? endDate, ReportFormat format, string userLogin);

        Stream CreateSummaryDocumentReportFor(IEnumerable<DocumentInfoForReport> documents, ReportFormat format);
    }
}
