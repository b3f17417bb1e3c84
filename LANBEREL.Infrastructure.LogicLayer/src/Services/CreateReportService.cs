/*
 * Produces session and document reports as HTML or Excel streams. For sessions, the session
 * repository is queried inside a unit-of-work scope that suppresses the ambient transaction, each
 * row is wrapped in a ReportSession and numbered in query order, and the list is passed to the
 * session generator. For documents, the supplied items are sorted by creation date and numbered
 * before generation. Both generators configure column headers and alignment by property name, add
 * a footer with the generation time and the product name and version, and write the result into a
 * temporary stream. Either public method returns null instead of an empty report when there are no
 * rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Repositories;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Entities.Report;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Streams;
using ReportFormat = LANBEREL.Repository.Enums.ReportFormat;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    /// <summary>
    /// Depends on the unit-of-work service and DAL facade only for the session query; the
    /// report-info updaters are stored by the constructor and not read by any method here.
    /// </summary>
    public class CreateReportService : ICreateReportService
    {
        /// <summary>
        /// Сервис для работы c unit of work
        /// </summary>
        private readonly IInfrastructureUoWService _uowService;

        /// <summary>
        /// Фасад для работы с набором репозиториев.
        /// </summary>
        private readonly IInfrastructureDalFacade _dalFacade;

        /// <summary>
        /// Набор апдейтеров для репортинга
        /// </summary>
        private readonly IReportingInfoUpdatersSet _reportingInfoUpdaters;

        /// <summary>
        /// Констант приложения
        /// </summary>
        private readonly IVariableResources _variableResources;

        public CreateReportService(
                IInfrastructureUoWService uowService, 
                IInfrastructureDalFacade dalFacade,
                IReportingInfoUpdatersSet reportingInfoUpdaters, 
                IVariableResources variableResources
            )
        {
            // All four dependencies come from the caller and are kept for the life of the service.
            _uowService            = uowService;
            _dalFacade             = dalFacade;
            _reportingInfoUpdaters = reportingInfoUpdaters;
            _variableResources     = variableResources;
        }

        /// <summary>
        /// Создает отчет по сессиям для компании <see cref="ICompany"/>
        /// </summary>
        /// <param name="forCompany">Компания для которой будет создаваться отчеь</param>
        /// <param name="forModule">Модуль для закотрого создается отчет</param>
        /// <param name="startDate">начало диапазона поиска сессий</param>
        /// <param name="endDate">конец диапазона поиска сессий</param>
        /// <param name="format"> Формат отчета </param>
        /// <param name="userLogin">Логин пользователя чьи действия отражать в отчете</param>
        /// <returns>Отчет в заданном формате или null если результата нет</returns>
        public Stream CreateSessionReportFor(ICompany forCompany, ModuleType? forModule, DateTime? startDate, DateTime? endDate, ReportFormat format, string userLogin)
        {
            // Starts empty so that a missing start or end date leads to the null result below,
            // with no query made.
            List<ReportSession> reportDatas = new List<ReportSession>();

            // Both ends of the range are required; if either date is null the repository is not
            // queried at all.
            if (startDate.HasValue && endDate.HasValue)
            {
                // Suppress runs the read outside any ambient transaction; the scope is disposed
                // when the using block ends.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
                {
                    ISessionRepository sessionRepository = _dalFacade.Repositories.SessionRepository;
                    // With a null company the identifier filter is null; the company is also
                    // passed on to the generator, which then leaves the title's name empty.
                    var q = new SessionReportQueryParam
                    {
                            Module            = forModule,
                            CompanyIdentifier = forCompany?.Identifier,
                            FromDate          = startDate,
                            ToDate            = endDate,
                            UserLogin         = userLogin
                    };

                    // ToList forces the query while the scope is still open, so the rows are read
                    // inside the suppressed scope and not later during enumeration.
                    reportDatas = sessionRepository.Query(q).Select(r => new ReportSession(r)).ToList();
                }

                // Numbers follow the order the repository returned, e.g. three sessions receive 1,
                // 2 and 3.
                var count = 1;
                reportDatas.ForEach(s => s.OrderNumber = count++);
            }



            // An empty query result returns null instead of a report with only headers.
            if (reportDatas.Count > 0)
            {
                return GenerateSessionReport(reportDatas, forCompany, format);
            }
            return null;
        }

        /// <summary>
        /// Создать отчет по исходящим/входящим документам <see cref="DocumentInfoForReport"/>
        /// </summary>
        /// <param name="documents"> документы для составления отчета </param>
        /// <param name="format">формат отчета</param>
        /// <returns> Отчет в том формате котором заявлен в параметрах</returns>
        public Stream CreateSummaryDocumentReportFor(IEnumerable<DocumentInfoForReport> documents, ReportFormat format)
        {
            // The counter is captured by the Select lambda and advanced once per item as it is
            // projected.
            var count = 1;
            // Select is lazy, so numbering happens during ToList after sorting; documents created
            // in March, January and February are numbered January 1, February 2, March 3.
            var data = documents.OrderBy(e => e.CreationDate).Select(d => new ReportDocument(d, count++)).ToList();

            // An empty input sequence gives null, the same rule as the session report.
            if (data.Count > 0)
            {
                return GenerateSummaryDocumentReport(data, format);
            }
            return null;
        }

        /// <summary>
        /// Собрать отчет по исходящим/входящим документам
        /// </summary>
        /// <param name="documentInfos"> документы по которым делается отчет </param>
        /// <param name="format"> формат отчета </param>
        /// <returns> totalReport в нужном формате</returns>
        private Stream GenerateSummaryDocumentReport(IEnumerable<ReportDocument> documentInfos, ReportFormat format)
        {
            // создаем новый отчет, с указанием полей для первого раза
            var report = new Report(ReportBuilder.ToReportSource(documentInfos));
            // Only the resource title is used; unlike the session report, no company name is
            // added.
            report.TextFields.Title = $"{Text.SummaryReportDocumentTitle}";

            // DateTime.Now.ToString() formats with the current culture, so the footer timestamp
            // depends on the user's regional settings.
            report.TextFields.Footer = Text.ReportGeneratedAt + DateTime.Now.ToString() + ", " +
                                       _variableResources.ProductName + " " + _variableResources.ProductVersion;

            #region порядковый номер

            // Columns are looked up by the ReportDocument property names via nameof, so renaming a
            // property keeps these keys in step with the data source.
            report.DataFields[nameof(ReportDocument.OrderNumber)].HeaderText = "№";
            report.DataFields[nameof(ReportDocument.OrderNumber)].DataStyle.Bold = true;
            // In this report the order number is left-aligned, whereas the session report centres
            // it.
            report.DataFields[nameof(ReportDocument.OrderNumber)].DataStyle.HorizontalAlignment = HorizontalAlignment.Left;
            report.DataFields[nameof(ReportDocument.OrderNumber)].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;

            #endregion

            #region компания-отправитель

            report.DataFields[nameof(ReportDocument.CompanyName)].HeaderText = Text.SummaryReportCompanyNameTitle;
            report.DataFields[nameof(ReportDocument.CompanyName)].DataStyle.HorizontalAlignment = HorizontalAlignment.Left;
            report.DataFields[nameof(ReportDocument.CompanyName)].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;

            #endregion

            #region модуль из которого создался документ

            report.DataFields[nameof(ReportDocument.Module)].HeaderText = Text.ReportColumnModuleType;
            report.DataFields[nameof(ReportDocument.Module)].DataStyle.HorizontalAlignment = HorizontalAlignment.Left;
            report.DataFields[nameof(ReportDocument.Module)].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;

            #endregion

            #region имя файла документа

            report.DataFields[nameof(ReportDocument.FileName)].HeaderText = Text.SummaryReportDocumentFileName;
            report.DataFields[nameof(ReportDocument.FileName)].DataStyle.HorizontalAlignment = HorizontalAlignment.Left;
            report.DataFields[nameof(ReportDocument.FileName)].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;

            #endregion

            #region название документа

            report.DataFields[nameof(ReportDocument.Description)].HeaderText = Text.SummaryReportDocumentNameTitle;
            report.DataFields[nameof(ReportDocument.Description)].DataStyle.HorizontalAlignment = HorizontalAlignment.Left;
            report.DataFields[nameof(ReportDocument.Description)].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;

            #endregion

            #region код НО

            report.DataFields[nameof(ReportDocument.DepartmentCode)].HeaderText = Text.SummaryReportDepartmentCode;
            report.DataFields[nameof(ReportDocument.DepartmentCode)].DataStyle.HorizontalAlignment = HorizontalAlignment.Left;
            report.DataFields[nameof(ReportDocument.DepartmentCode)].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;

            #endregion

            #region дата отправки/получение

            report.DataFields[nameof(ReportDocument.SentOrReceiveDate)].HeaderText = Text.SummaryReportSentOrReceiveTitle;
            report.DataFields[nameof(ReportDocument.SentOrReceiveDate)].DataStyle.HorizontalAlignment = HorizontalAlignment.Left;
            report.DataFields[nameof(ReportDocument.SentOrReceiveDate)].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;

            #endregion

            #region статус документа

            report.DataFields[nameof(ReportDocument.Status)].HeaderText = Text.SummaryReportStatusTitle;
            report.DataFields[nameof(ReportDocument.Status)].DataStyle.HorizontalAlignment = HorizontalAlignment.Left;
            report.DataFields[nameof(ReportDocument.Status)].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;

            #endregion

            #region номер корректировки

            report.DataFields[nameof(ReportDocument.CorrectNumber)].HeaderText = Text.SummaryReportCorrectNumberTitle;
            // The correction number is the only data column in this report that is centred rather
            // than left-aligned.
            report.DataFields[nameof(ReportDocument.CorrectNumber)].DataStyle.HorizontalAlignment = HorizontalAlignment.Center;
            report.DataFields[nameof(ReportDocument.CorrectNumber)].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;
            #endregion

            IReportWriter writer = null;
            // Html output is written in Windows-1251 encoding; Xls goes through the Excel writer.
            switch (format)
            {
                case ReportFormat.Html:
                    writer = new HtmlReportWriter(Encodings.Windows1251);
                    break;
                case ReportFormat.Xls:
                    writer = new ExcelReportWriter();
                    break;
            }

            // The report is written into a temporary stream that is returned without being
            // disposed, so the caller receives and must manage it.
            Stream totalReport = StreamLocator.GetTempStream();
            writer.WriteReport(report, totalReport);

            return totalReport;
        }

        /// <summary>
        /// Составить отчет по сессиям. 
        /// </summary>
        /// <param name="sessions"> сессии для отчета </param>
        /// <param name="forCompany"> компания по которым создается отчет </param>
        /// <param name="format"> формат отчета </param>
        /// <returns> totalReport в нужном формате </returns>
        private Stream GenerateSessionReport(IEnumerable<ReportSession> sessions, ICompany forCompany,
            ReportFormat format)
        {
            //строим полноту имени компании 
            var companyName = forCompany == null
                ? string.Empty
                : forCompany.TaxpayerType == TaxpayerTypeEnum.Organization
                ? forCompany.CompanyFullName
                : $"{forCompany.LastName} {forCompany.FirstName} {forCompany.MiddleName}.";

            // создаем новый отчет, с указанием полей для первого раза
            var report = new Report(ReportBuilder.ToReportSource(sessions))
            {
                TextFields = {Title = $"{Text.SessionsReportTitle} для: {companyName}"}
            };
            // The footer uses the same format as the document report: generation time, then
            // product name and version.
            report.TextFields.Footer = Text.ReportGeneratedAt + DateTime.Now.ToString() + ", " +
                                       _variableResources.ProductName + " " + _variableResources.ProductVersion;
            
            #region порядковый номер
            
            // Column keys are ReportSession property names obtained with nameof.
            report.DataFields[nameof(ReportSession.OrderNumber)].HeaderText = "№";
            report.DataFields[nameof(ReportSession.OrderNumber)].DataStyle.Bold = true;
            report.DataFields[nameof(ReportSession.OrderNumber)].DataStyle.HorizontalAlignment =
                HorizontalAlignment.Center;
            report.DataFields[nameof(ReportSession.OrderNumber)].HeaderStyle.HorizontalAlignment =
                HorizontalAlignment.Center;

            #endregion

            #region модуль

            report.DataFields[nameof(ReportSession.Module)].HeaderText = Text.ReportColumnModuleType;
            report.DataFields[nameof(ReportSession.Module)].DataStyle.HorizontalAlignment = HorizontalAlignment.Center;
            report.DataFields[nameof(ReportSession.Module)].HeaderStyle.HorizontalAlignment =
                HorizontalAlignment.Center;

            #endregion

            #region дата начала

            report.DataFields[nameof(ReportSession.StartDate)].HeaderText = Text.ReportColumnStartDate;
            report.DataFields[nameof(ReportSession.StartDate)].DataStyle.HorizontalAlignment =
                HorizontalAlignment.Center;
            report.DataFields[nameof(ReportSession.StartDate)].HeaderStyle.HorizontalAlignment =
                HorizontalAlignment.Center;

            #endregion

            #region дата окончания

            report.DataFields[nameof(ReportSession.EndDate)].HeaderText = Text.ReportColumnEndDate;
            report.DataFields[nameof(ReportSession.EndDate)].DataStyle.HorizontalAlignment = HorizontalAlignment.Center;
            report.DataFields[nameof(ReportSession.EndDate)].HeaderStyle.HorizontalAlignment =
                HorizontalAlignment.Center;

            #endregion

            #region текст события

            report.DataFields[nameof(ReportSession.SessionType)].HeaderText = Text.ReportColumnSessionType;
            report.DataFields[nameof(ReportSession.SessionType)].DataStyle.HorizontalAlignment =
                HorizontalAlignment.Center;
            report.DataFields[nameof(ReportSession.SessionType)].HeaderStyle.HorizontalAlignment =
                HorizontalAlignment.Center;
            
            #endregion

            #region текст (описание) ошибки события

            // Only the header is set for the log message column, so its alignment stays at the
            // report default.
            report.DataFields[nameof(ReportSession.LogMessage)].HeaderText = Text.ReportColumnLogMessage;

            #endregion

            #region логин пользователя

            // This header is a literal string, unlike the other columns whose headers come from
            // the resource class.
            report.DataFields[nameof(ReportSession.UserLogin)].HeaderText = "Логин пользователя";
            report.DataFields[nameof(ReportSession.UserLogin)].DataStyle.HorizontalAlignment = HorizontalAlignment.Center;
            report.DataFields[nameof(ReportSession.UserLogin)].HeaderStyle.HorizontalAlignment = HorizontalAlignment.Center;
            #endregion

            IReportWriter writer = null;
            // Writer selection and stream handling mirror the document report: Html in
            // Windows-1251, Xls via the Excel writer.
            switch (format)
            {
                case ReportFormat.Html:
                    writer = new HtmlReportWriter(Encodings.Windows1251);
                    break;
                case ReportFormat.Xls:
                    writer = new ExcelReportWriter();
                    break;
            }

            // The filled temporary stream is returned to the caller, who then owns it.
            Stream totalReport = StreamLocator.GetTempStream();
            writer.WriteReport(report, totalReport);
            return totalReport;
        }
    }
}
