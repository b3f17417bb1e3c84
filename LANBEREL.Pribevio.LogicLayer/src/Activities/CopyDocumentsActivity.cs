/*
 * Copies documents by creating a new document for each original. Each original is reloaded with
 * its connection and content, then its content stream and selected metadata are copied into the
 * new one. When saveAfterCopy is true, every copy is saved, a Dirty counter is incremented for
 * each, and all are committed together in the outer unit of work. Otherwise the copies are
 * returned through Result without being saved. A user-history entry is written for every copy
 * after the scope closes, and any failure is reported to progress and then rethrown.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Includes;
using LANBEREL.Pribevio.LogicLayer.Entities.Document;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pribevio;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Services;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    /// <summary>
    /// Активность копирования выделенных документов
    /// </summary>
    public class CopyDocumentsActivity : Activity, ICopyDocumentsActivity
    {
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioReportingStatisticRepository _reportingStatistic;
        private readonly IWindowsIdentifyService _windowsIdentifyService;
        private readonly ICorrectorFactory _correctorFactory;
        private readonly IUserHistoryService _userHistoryService;
        private readonly IConnection _connection;
        private readonly IEnumerable<IDocument> _documents;
        /// <summary>
        /// Должен ли быть сразу выполнен коммит для созданных копий или вернуть неактуальные
        /// </summary>
        private readonly bool _saveAfterCopy;

        public CopyDocumentsActivity(IEnumerable<IDocument> documents, IPribevioDalFacade dalFacade, IPribevioUoWService uowService,
            IPribevioReportingStatisticRepository reportingStatistic, IConnection connection, 
            IWindowsIdentifyService windowsIdentifyService,
            ICorrectorFactory correctorFactory,
            IUserHistoryService userHistoryService,
            bool saveAfterCopy = false)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _windowsIdentifyService = windowsIdentifyService;
            _correctorFactory = correctorFactory;
            _userHistoryService = userHistoryService;
            _connection = connection;
            _documents = documents;
            _saveAfterCopy = saveAfterCopy;
        }

        /// <summary>
        /// Result is null until a run reaches the end of the outer scope; if an exception is
        /// thrown, it is not set. It is assigned whether or not the copies were saved.
        /// </summary>
        public IEnumerable<IDocument> Result { get; private set; }

        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                var copydocs = new List<IDocument>();
                progress.ReportProgress(Text.StartCopyDocument);
                // The scopes opened inside Clone are nested within this outer scope, which is the
                // only one that may commit.
                using (var uow = _uowService.GetScope())
                {
                    foreach (var doc in _documents)
                    {
                        IDocument copydoc = Clone(doc);
                        if (copydoc.IsNotNull())
                            copydocs.Add(copydoc);
                    }
                    if (_saveAfterCopy)
                    {
                        foreach (var doc in copydocs)
                        {
                            _dalFacade.Repositories.DocumentRepository.Save(doc);
                            // The counter is charged to the company of the activity's connection,
                            // not to each copy's own related connection, once per saved copy.
                            _reportingStatistic.IncrementCounter(_connection.Company, CounterType.Dirty);
                        }
                        // A single commit covers all saved copies.
                        uow.Commit();
                    }
                    Result = copydocs;
                }
                // History is written after the scope is disposed, and it is written even when the
                // copies were not saved.
                foreach (var doc in copydocs)
                {
                    _userHistoryService.WriteHistory(UserActionType.CreateDocFromCopy,
                        string.Format("Id={0},FileName={1}", doc.Identifier, doc.FileName));
                }
            }
            catch (Exception exc)
            {
                // The error is reported with a copy-failure prefix and then rethrown, so the
                // caller sees both the report and the exception.
                progress.ReportError(new Exception(string.Format("{0}: {1}", Text.ErrorCopyDocument, exc.Message)));
                throw;
            }
        }

        private IDocument Clone(IDocument document)
        {
            // The new document is created with the current local time as its creation date, before
            // the reload scope is opened.
            IDocument copydoc = _dalFacade.Repositories.DocumentRepository.CreateNew().CreationDate(DateTime.Now).Done();
            using (var uow = _uowService.GetScope())
            {
                IDocumentIncludesSet includes = _dalFacade.Includes.DocumentIncludesSet;
                var include = includes.LoadConnection.With(includes.LoadContent);
                // The original is reloaded with its connection and content included, because the
                // passed instance may not have its content loaded.
                IDocument reloaded = _dalFacade.Repositories.DocumentRepository.Reload(document, include);
                // After copying, both streams are rewound to position 0 so that later readers
                // start at the beginning.
                reloaded.Content.StreamCopyTo(copydoc.Content);
                copydoc.Content.Position = 0;
                reloaded.Content.Position = 0;
                // Metadata is taken from the passed document rather than from the reloaded one.
                copydoc.FileName = document.FileName;
                copydoc.RelatedConnectionIdentifier = document.RelatedConnectionIdentifier;
                copydoc.FormType = document.FormType;
                copydoc.Type = document.Type;
                copydoc.Version = document.Version;
                copydoc.Year = document.Year;
                copydoc.Quart = document.Quart;
                // The copy belongs to the current Windows user, not to the user of the original.
                copydoc.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
                // A corrector is applied only to this document type. It is chosen by type and
                // version, and a null corrector means no correction is made.
                if (copydoc.Type == DocumentType._0500114)
                {
                    IDocumentCorrector corrector = _correctorFactory.GetCorrector(copydoc.Type, copydoc.Version);
                    if (corrector != null)
                        corrector.Correct(copydoc);
                }
                //commit не делаем, нам было достаточно сделать этот uow иначе доступ через first openSession
            }
            return copydoc;
        }
    }
}
