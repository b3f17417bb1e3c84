/*
 * Creates copies of one or more tax documents through a copy builder and, if asked, saves them.
 * InnerRun builds every copy inside a read-only unit-of-work scope. If saving was requested, it
 * then rebuilds each copy's reporting data, saves the copy and raises the company's dirty counter,
 * all in one transaction, and writes user history only after that commit. The copies are exposed
 * through Result. Progress text and errors go to the progress report given to InnerRun, which the
 * Report helpers read from a field.
 */
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public class CopyDocumentsActivity : Activity, ICopyDocumentsActivity
    {
        private ITaxUoWService _uowService;
        private ITaxDalFacade _dalFacade;

        /// <summary>
        /// Set at the start of InnerRun so the Report helpers can reach it; it stays null until
        /// then.
        /// </summary>
        private IProgressReport _progress;

        private ITaxReportingStatisticRepository _reportingStatistic;

        /// <summary>
        /// Документы для копирования
        /// </summary>
        private IEnumerable<IDocument> _documents;
        private readonly IWindowsIdentifyService _windowsIdentifyService;

        /// <summary>
        /// When false, copies are only built and returned, with no save, history entry or counter
        /// change.
        /// </summary>
        private bool _saveAfterCopy;

        private IConnection _connection;

        private IReportingDataManageService _reportingDataManageService;

        private readonly IUserHistoryService _userHistoryService;

        public CopyDocumentsActivity(IEnumerable<IDocument> documents, ITaxDalFacade dalFacade, ITaxUoWService uowService, ITaxReportingStatisticRepository reportingStatistic, IConnection connection, IReportingDataManageService reportingDataManageService, IDocumentCopyBuilder documentCopierBuilder, IWindowsIdentifyService windowsIdentifyService, IUserHistoryService userHistoryService, bool saveAfterCopy = false)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _reportingDataManageService = reportingDataManageService;
            // The builder is a public settable property, so it can be replaced after construction,
            // before InnerRun runs.
            this._documentCopyBuilder = documentCopierBuilder;
            _windowsIdentifyService = windowsIdentifyService;
            _userHistoryService = userHistoryService;
            _documents = documents;
            _saveAfterCopy = saveAfterCopy;
            _connection = connection;
        }

        /// <summary>
        /// Копирование документа
        /// </summary>
        /// <param name="document">Документ для копирования</param>
        /// <param name="dalFacade">Фасад слоя доступа к данным</param>
        /// <param name="uowService">Сервис UOW</param>
        /// <param name="reportingStatistic"></param>
        /// <param name="connection"></param>
        /// <param name="reportingDataManageService"></param>
        /// <param name="documentCopierBuilder"></param>
        /// <param name="windowsIdentifyService"></param>
        /// <param name="userHistoryService"></param>
        /// <param name="saveAfterCopy"></param>
        public CopyDocumentsActivity(IDocument document, ITaxDalFacade dalFacade, ITaxUoWService uowService, ITaxReportingStatisticRepository reportingStatistic, IConnection connection, IReportingDataManageService reportingDataManageService, IDocumentCopyBuilder documentCopierBuilder, IWindowsIdentifyService windowsIdentifyService, IUserHistoryService userHistoryService,bool saveAfterCopy = false)
            : this(new List<IDocument>{document}, dalFacade, uowService, reportingStatistic, connection, reportingDataManageService, documentCopierBuilder, windowsIdentifyService, userHistoryService, saveAfterCopy)
        {
        }

        /// <summary>
        /// Holds the copies from the last run, or null when no copy was produced, so callers check
        /// for null rather than for an empty sequence.
        /// </summary>
        public IEnumerable<IDocument> Result { get; private set; }

        public IDocumentCopyBuilder _documentCopyBuilder { get; set; }

        protected override void InnerRun(IProgressReport progress)
        {
            _progress = progress;
            try
            {
                var result = new List<IDocument>();
                Report(Text.StartCopyDocument);
                // Copies are only built here, under a read-only scope; nothing is written until
                // the optional save step below.
                using (_uowService.GetReadonlyScope())
                {
                    foreach (IDocument document in _documents)
                    {
                        // One source document can yield several copies, and null entries from the
                        // builder are dropped, so result may be longer or shorter than _documents.
                        foreach (IDocument copyDocument in _documentCopyBuilder.SetCopierForDocument(document).Done())
                        {
                            if (copyDocument.IsNotNull())
                            {
                                result.Add(copyDocument);
                            }
                        }
                    }
                }

                if (_saveAfterCopy)
                {
                    // All copies are saved in one Required transaction: if any save or counter
                    // update throws, Commit is not reached and none of the copies is committed.
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                    {
                        foreach (var document in result)
                        {
                            // Reporting data for the copy is requested before its own collection
                            // is cleared, then added back entry by entry with source, value and
                            // group.
                            var refData = _reportingDataManageService.GetReportingDataInfos(document);
                            document.ClearReportingDatas();
                            foreach (var _reportingData in refData)
                            {
                                document.AddReportingData(_reportingData.SourceID, _reportingData.Value, _reportingData.GroupIdentifier);
                            }

                            _dalFacade.Repositories.DocumentRepository.Save(document);
                            // Each saved copy raises the Dirty counter for the connection's
                            // company and the copy's route by one.
                            _reportingStatistic.IncrementCounter(this._connection.Company, document.RelatedRoute,CounterType.Dirty);
                        }
                        scope.Commit();
                    }

                    // History is written only after the commit succeeds, with one entry per saved
                    // copy.
                    foreach (var document in result)
                    {
                        _userHistoryService.WriteHistory(UserActionType.CreateDocFromCopy, string.Format("Id={0},FileName={1}", document.Identifier, document.OriginalName));
                    }
                }

                Result = result.Count() > 0 ? result : null;
                
                // Success is reported only when the copy count equals the source count. Two
                // sources giving three copies, or one null copy out of two, give no success
                // message, though Result is still set.
                if (_documents.Count() == result.Count)
                {
                    Report(Text.SuccessCopyDocument);
                }
            }
            catch (Exception)
            {
                // With a progress report, the error is reported and the original exception is
                // rethrown. Without one, Report throws a new exception carrying the copy error
                // text, and that exception reaches the caller instead of the original.
                Report(new Exception(Text.ErrorCopyDocument));
                throw;
            }
        }

        private void Report(string message)
        {
            // Progress messages are dropped when InnerRun has no report to send them to.
            if (_progress != null)
            {
                _progress.ReportProgress(message);
            }
        }

        private void Report(Exception exception)
        {
            if (_progress != null)
            {
                _progress.ReportError(exception);
            }
            else
            {
                throw exception;
            }
        }
    }
}
