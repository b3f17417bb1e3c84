/*
 * Deletes one or more tax documents, each with the documents related to it, in its own
 * serializable transaction. For each document it first refuses deletion when the repository
 * reports that another session changed it. It then deletes the document and every document
 * returned by a query for documents related to it, and commits. After the commit it writes a
 * delete entry to user history and lowers the statistic counter for the connection's company and
 * the document's route. Failures are reported per document and do not stop the remaining ones.
 */
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using System;
using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    public sealed class RemoveDocumentsActivity : Activity
    {
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private IEnumerable<IDocument> _docsToRemove;
        private readonly ITaxReportingStatisticRepository _reportingStatistic;
        private readonly IUserHistoryService _userHistoryService;
        private IConnection _connection;
        /// <summary>
        /// Chooses whether removals decrement the Dirty or the Normal counter.
        /// </summary>
        private bool _isDirty;

        /// <summary>
        /// Удаление документов
        /// </summary>
        /// <param name="docsToRemove">Документы</param>
        /// <param name="dalFacade">Фасад слоя доступа к данным</param>
        /// <param name="uowService">Сервис UOW</param>
        /// <param name="reportingStatistic"></param>
        /// <param name="userHistoryService"></param>
        /// <param name="connection"></param>
        /// <param name="isDirty"></param>
        public RemoveDocumentsActivity(IEnumerable<IDocument> docsToRemove, ITaxDalFacade dalFacade, ITaxUoWService uowService, ITaxReportingStatisticRepository reportingStatistic, IUserHistoryService userHistoryService, IConnection connection, bool isDirty)
            : this(dalFacade, uowService ,reportingStatistic, userHistoryService, connection, isDirty)
        {
            _docsToRemove = docsToRemove;
        }

        /// <summary>
        /// Удаление документа
        /// </summary>
        /// <param name="docToRemove">Документ</param>
        /// <param name="dalFacade">Фасад слоя доступа к данным</param>
        /// <param name="uowService">Сервис UOW</param>
        /// <param name="reportingStatistic"></param>
        /// <param name="userHistoryService"></param>
        /// <param name="connection"></param>
        /// <param name="isDirty"></param>
        public RemoveDocumentsActivity(IDocument docToRemove, ITaxDalFacade dalFacade, ITaxUoWService uowService, ITaxReportingStatisticRepository reportingStatistic, IUserHistoryService userHistoryService, IConnection connection, bool isDirty)
            : this(dalFacade, uowService, reportingStatistic, userHistoryService, connection, isDirty)
        {
            _docsToRemove = new List<IDocument> { docToRemove };
        }

        /// <summary>
        /// Shared setup for both public constructors, which then fill _docsToRemove with either the
        /// given sequence or a one-item list.
        /// </summary>
        private RemoveDocumentsActivity(ITaxDalFacade dalFacade, ITaxUoWService uowService, ITaxReportingStatisticRepository reportingStatistic, IUserHistoryService userHistoryService, IConnection connection, bool isDirty)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _userHistoryService = userHistoryService;
            _connection = connection;
            _isDirty = isDirty;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            foreach (var document in this._docsToRemove)
            {
                // The try is per document, so an error on one document is reported and the loop
                // moves on to the next.
                try
                {
                    progress.ReportProgress(Text.RemoveDocument.SetParams(document.Name));
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Serializable))
                    {
                        var _documentRepositoy = _dalFacade.Repositories.DocumentRepository;
                        // A concurrent change aborts this document before anything is deleted; the
                        // message says deletion is impossible because another user changed the
                        // document.
                        if (_dalFacade.Repositories.DocumentRepository.SessionIsChanged(document))
                        {
                            throw new Exception("Удаление документа невозможно. Документ был изменен другим пользователем.");
                        }
                        _documentRepositoy.Delete(document);
                        var param = new TaxDocumentQueryParam
                        {
                            RelatedForDocument = document
                        };
                        // Related documents are deleted in the same scope as the main one, so they
                        // are committed or dropped together with it.
                        var qry = _documentRepositoy.Query(param);
                        foreach (var doc in qry)
                        {
                            _documentRepositoy.Delete(doc);
                        }

                        scope.Commit();
                    }

                    // History and the counter are updated only after Commit. If either throws, the
                    // deletion stays committed, the error is still reported and DocumentRemoved is
                    // not sent.
                    _userHistoryService.WriteHistory(UserActionType.DeleteDoc, string.Format("Id={0},FileName={1}", document.Identifier, document.OriginalName));

                    CounterType counter = _isDirty ? CounterType.Dirty : CounterType.Normal;
                    _reportingStatistic.DecrementCounter(_connection.Company, document.RelatedRoute, counter);
                    progress.ReportProgress(Text.DocumentRemoved.SetParams(document.Name));
                }
                catch (Exception error)
                {
                    progress.ReportError(error);
                }
            }
        }
    }
}
