/*
 * Checks a statistical report against the controls of its metaform and returns one result per
 * control, followed by report-level errors. Check(IDocument) deserializes the document's XML
 * content into a report and hands it to Check(report, id). That method finds the metaform summary
 * by code and version, writes the report back to XML in a memory stream and loads it with the
 * metaform template. When a matching previous-period report exists, it is attached, and then the
 * report is validated. The document's content stream is rewound to position 0 both before and
 * after deserialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Draveno.Cyrovel.Velbevo.Reports;
using Draveno.Cyrovel.Velbevo.Reports.Templates;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Entities.Document;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.MetaForm;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;

namespace LANBEREL.Fsgs.LogicLayer.Services
{
    public sealed class DocumentCheckService : IDocumentCheckService
    {
        /// <summary>
        /// Репозиторий метформ.
        /// </summary>
        private IMetaFormRepository _metaFormRep;

        /// <summary>
        /// Текущая фасад-обертка БД.
        /// </summary>
        private IFsgsDalFacade _dalFacade;

        /// <summary>
        /// Фсг'шный UOW
        /// </summary>
        private IFsgsUoWService _uowService;
        /// <summary>
        /// Логгер
        /// </summary>
        private readonly ILoggerFacade _logger;


        public DocumentCheckService(IMetaFormRepository metaFormRep, IFsgsDalFacade dalFacade, IFsgsUoWService uowService, ILoggerFacade logger)
        {
            _metaFormRep = metaFormRep;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _logger = logger;
        }

        ~DocumentCheckService()
        {
        }

        public IEnumerable<IControlCheckResult> Check(IDocument document)
        {
            try
            {
                // Any failure from deserializing or checking is rethrown as a plain Exception that
                // only names the document's file.
                var report = GetReportFromDocument(document);
                return this.Check(report, document.RelatedConnectionIdentifier);
            }
            catch (Exception)
            {
                throw new Exception(string.Format("Не удалось проверить документ {0}", document.FileName));
            }
        }

        public IEnumerable<IControlCheckResult> Check(IStatisticalReport report, Guid relatedConnectionIdentifier)
        {
            List<IControlCheckResult> result = new List<IControlCheckResult>();

            // получаем метаформу
            IMetaFormSummary metaFormSum = GetMetaformForReport(report);
            // With no metaform found there is nothing to check against, so the result is an empty
            // list rather than an error.
            if (metaFormSum.IsNull())
            {
                return result;
            }

            // The summary supplies the template bytes, while the full metaform loaded here
            // supplies the list of controls iterated below.
            IMetaForm metaForm = _metaFormRep.GetBySummary(metaFormSum);


            // сохраняем xml и шаблон в поток
            using (Stream stream = new MemoryStream())
            {
                // The writer is disposed before the stream is rewound, so all buffered XML is in
                // the stream when the report is loaded from it.
                using (XmlWriter Sw = XmlWriter.Create(stream))
                {
                    report.SaveToXml().WriteTo(Sw);
                }

                // Rewinding is required because the writer left the position at the end of the
                // written XML.
                stream.Position = 0;

                WsrtTemplate tmp = WsrtTemplate.LoadFromBytes(metaFormSum.MetaFormContent);
                WsrReport repThis = WsrReport.LoadFromStream(stream, tmp, false, false);

                //пробуем найти предыдущий отчет
                try
                {
                    // A failure while finding or loading the previous report is only logged at low
                    // priority, and validation proceeds without PreviousReport.
                    IDocument prevReport = GetPrevReport(report, relatedConnectionIdentifier, metaFormSum.Okud);
                    if (prevReport != null)
                    {
                        IStatisticalReport prevStatreport = GetReportFromDocument(prevReport);
                        var prevMetaForm = GetMetaformForReport(prevStatreport);
                        // The previous document is loaded with its own metaform template, because
                        // its code or version may resolve to a different metaform. Its Content is
                        // at position 0 because GetReportFromDocument rewinds it in a finally
                        // block.
                        if (prevMetaForm != null)
                        {
                            repThis.PreviousReport = WsrReport.LoadFromStream(prevReport.Content,
                                                            WsrtTemplate.LoadFromBytes(prevMetaForm.MetaFormContent),
                                                            false, false);
                        }


                    }
                }
                catch (Exception exc)
                {
                    _logger.Log(string.Format("ошибка получения отчета за предыдущий период: {0}", exc.FullMessage()),
                                Category.Exception, Priority.Low);
                }

                //валидация
                var validationResult = repThis.Validate();

                // результат проверки контролей
                foreach (IMetaFormControl controlCheck in metaForm.Controls)
                {
                    // Errors are matched to a control by SourceName equal to the control Id as a
                    // string, and only the first match is used. For example, control Id 42 pairs
                    // with an error whose SourceName is "42". A failed control is reported as
                    // Warning, not as an error.
                    var valid = validationResult.Errors.FirstOrDefault(e => e.SourceName == controlCheck.Id.ToString());
                    var validType = valid != null ? ControlCheckResultType.Warning : ControlCheckResultType.Success;
                    result.Add(new ControlCheckResult(validType, valid?.ErrorMessage, controlCheck));
                }

                // результат проверки контролей на уровне репорта
                result.AddRange(validationResult.Errors.Where(e => string.IsNullOrEmpty(e.SourceName))
                    .Select(e => new CommonCheckError(
                        e.ErrorMessage + (!string.IsNullOrEmpty(e.PeriodClause) ? string.Format(" ({0})", e.PeriodClause) : string.Empty))));
            }
            // Results keep metaform control order, then report-level errors whose SourceName is
            // empty. For those errors, a message "M" with PeriodClause "P" becomes "M (P)".
            return result;
        }

        /// <summary>
        /// получение предыдущего отчета по коду ОКУД
        /// </summary>
        private IDocument GetPrevReport(IStatisticalReport report, Guid relatedConnectionIdentifier, string okud)
        {
            // The scope is opened without a transaction because the query below only reads.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.WithoutTransaction))
            {
                int year = 0;
                string periodCode = String.Empty;
                // The report itself derives the previous period code and year that are used as
                // query filters.
                report.GetPreviousPeriodAndYear(out periodCode, out year);

                // The filter restricts results to the same OKUD code and related connection, to
                // documents in accepted exchanges, and sorts ascending by exchange finish date.
                FsgsDocumentQueryParam query = new FsgsDocumentQueryParam
                {
                    PeriodCode = periodCode,
                    Year = year,
                    Okud = okud,
                    RelatedConnectionsIdentifiers = new List<string>() { relatedConnectionIdentifier.ToString() },
                    IsInAcceptedDocumentExchange = true,
                    OrderByRelatedDocExFinishDate = LANBEREL.Repository.Enums.OrderBy.Asc
                };
                // Because of the ascending sort, LastOrDefault picks the most recently finished
                // exchange's document. When nothing matches it returns null, and the caller skips
                // the previous report.
                return _dalFacade.Repositories.DocumentRepository.Query(query, _dalFacade.Includes.DocumentIncludesSet.LoadContent).LastOrDefault();
            }

        }

        /// <summary>
        /// Десериализация отчета из документа.
        /// </summary>
        /// <param name="document"> Документ с отчетом. </param>
        /// <returns> Отчет. </returns>
        private IStatisticalReport GetReportFromDocument(IDocument document)
        {
            // The stream is rewound first because it may already have been read.
            document.Content.Position = 0;

            try
            {
                XmlSerializer serializerXml
                    = new XmlSerializer(typeof(StatisticalReportXML));
                return
                    new StatReportImplementation(
                        (StatisticalReportXML)serializerXml.Deserialize(document.Content));
            }
            finally
            {
                // The stream is rewound even when deserialization throws, so later readers of
                // Content, such as WsrReport.LoadFromStream, start from the beginning.
                document.Content.Position = 0;
            }
        }

        /// <summary>
        /// Получение метаформы для отчета по его коду и версии.
        /// </summary>
        /// <param name="report"> Отчет. </param>
        /// <returns> Метаформа. </returns>
        private IMetaFormSummary GetMetaformForReport(IStatisticalReport report)
        {
            IMetaFormSummary metaFormSum;

            // With a version string, the lookup uses the code plus the date parsed from the
            // version; otherwise it uses the code alone. Whatever the repository returns,
            // including null, is passed back unchanged.
            if (!report.Version.IsNullEmpty())
            {
                metaFormSum = this._metaFormRep
                    .GetMetaFormByCodeAndVersion(report.Code, report.Version.ParceDate());
            }
            else
            {
                metaFormSum = this._metaFormRep
                    .GetMetaFormSummaryByCode(report.Code);
            }
            return metaFormSum;
        }
    }
}
