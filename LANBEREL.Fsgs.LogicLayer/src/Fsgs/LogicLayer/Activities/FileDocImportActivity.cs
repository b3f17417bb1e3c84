/*
 * Imports a file from disk as a new report document for a connection. In one unit-of-work scope it
 * creates the document, fills in its metadata, copies the file's bytes into its content, saves it
 * and commits. After the commit it writes user history, increments the connection's Dirty counter,
 * and builds view, check, remove and send activities through factory delegates. RefreshActivities
 * later rebuilds those activities from a reloaded copy of the document. Both RefreshActivities and
 * GetFormedDocumentIdentifier depend on InnerRun having assigned the document first.
 */
using System;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Fsgs.LogicLayer.Enums;
using LANBEREL.Utility.IO;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    sealed class FileDocImportActivity : Activity, IDocumentImportActivity
    {
        readonly IConnection _connection;
        readonly string _pathToFile;
        readonly string _documentName;
        readonly string _fileName;
        readonly string _period;
        readonly int _year;
        readonly IMetaForm _metaForm;
        /// <summary>
        /// Null until InnerRun creates it. RefreshActivities reloads from it but does not replace
        /// it.
        /// </summary>
        IDocument _document;
        readonly IWindowsIdentifyService _windowsIdentifyService;

        readonly IUnitOfWorkService _uowService;
        readonly IFsgsDalFacade _dalFacade;
        readonly IFsgsReportingStatisticRepository _reportingStatistic;
        readonly IFileService _fileService;
        readonly IUserHistoryService _userHistoryService;
        /// <summary>
        /// Factories for the follow-up activities; the remove and send factories also receive the
        /// connection.
        /// </summary>
        readonly Func<IDocument, IDocumentViewActivity> _getViewActivityFunc;
        readonly Func<IDocument, IDocumentCheckActivity> _getCheckActivityFunc;
        readonly Func<IDocument, IConnection, IActivity> _getRemoveActivityFunc;
        readonly Func<IDocument, IConnection, IDocumentSendActivity> _getSendActivityFunc;

        public FileDocImportActivity(
            IConnection connection,
            string pathToFile,
            string documentName,
            string fileName,
            string period,
            int year,
            IMetaForm metaForm,
            IUnitOfWorkService uowService,
            IFsgsDalFacade dalFacade,
            IFsgsReportingStatisticRepository reportingStatistic,
            IWindowsIdentifyService windowsIdentifyService,
            IFileService fileService,
            IUserHistoryService userHistoryService,
            Func<IDocument, IDocumentViewActivity> getViewActivityFunc,
            Func<IDocument, IDocumentCheckActivity> getCheckActivityFunc,
            Func<IDocument, IConnection, IActivity> getRemoveActivityFunc,
            Func<IDocument, IConnection, IDocumentSendActivity> getSendActivityFunc)
        {
            _connection = connection;
            _pathToFile = pathToFile;
            _documentName = documentName;
            _fileName = fileName;
            _period = period;
            _year = year;
            _metaForm = metaForm;
            _windowsIdentifyService = windowsIdentifyService;

            _uowService = uowService;
            _dalFacade = dalFacade;
            _reportingStatistic = reportingStatistic;
            _fileService = fileService;

            _userHistoryService = userHistoryService;

            _getViewActivityFunc = getViewActivityFunc;
            _getCheckActivityFunc = getCheckActivityFunc;
            _getRemoveActivityFunc = getRemoveActivityFunc;
            _getSendActivityFunc = getSendActivityFunc;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            progress.ReportProgress(string.Format(Text.StartImportDocument, _documentName));
            using (var scope = _uowService.GetScope())
            {
                // The builder sets the creation date and the connection before the remaining
                // fields are filled in.
                _document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                    .CreationDate(DateTime.Now)
                    .ForConnection(_connection)
                    .Done();

                _document.FileName = _fileName;
                _document.RelatedConnectionIdentifier = _connection.Identifier;
                _document.ContentType = ContentType.Xml;
                _document.Type = DocumentType.Report;
                _document.Description = _documentName;
                _document.PeriodCode = _period;
                _document.Year = _year;
                // A dirty document matches the Dirty counter increment below. The express send
                // activities decrement that counter once they commit an exchange.
                _document.IsDirty = true;

                _document.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
                // Without a meta form, Version keeps whatever value the builder gave it.
                if (_metaForm != null)
                {
                    _document.Version = _metaForm.Version;
                }

                // The file's stream is copied into the document's content and saved while the file
                // is still open; the file is disposed before the commit.
                using (var file = _fileService.OpenFile(_pathToFile))
                {
                    file.StreamCopyTo(_document.Content);
                    _dalFacade.Repositories.DocumentRepository.Save(_document);
                }
                // An exception before this point leaves no commit, no history, no counter change
                // and no activities.
                scope.Commit();
            }

            // History and the counter update happen only after the commit succeeds.
            _userHistoryService.WriteHistory(UserActionType.ImportDoc, $"Id={_document.Identifier},FileName={_document.FileName}");
            _reportingStatistic.IncrementCounter(_connection, CounterType.Dirty);

            // The activities are created only after the document is committed, and all of them
            // receive the same document instance.
            ViewActivity = _getViewActivityFunc(_document);
            CheckActivity = _getCheckActivityFunc(_document);
            RemoveActivity = _getRemoveActivityFunc(_document, _connection);
            SendActivity = _getSendActivityFunc(_document, _connection);

            progress.ReportProgress(Text.FinishImportDocument);
        }

        public IActivity RemoveActivity { get; private set; }
        public IDocumentCheckActivity CheckActivity { get; private set; }
        public IDocumentViewActivity ViewActivity { get; private set; }
        public IDocumentSendActivity SendActivity { get; private set; }

        public Guid GetFormedDocumentIdentifier()
        {
            // Throws NullReferenceException when called before InnerRun, because the field is
            // still null.
            return _document.Identifier;
        }

        /// <summary>
        /// Rebuilds the activities from a freshly reloaded document so they see changes such as new
        /// signatures. Call only after InnerRun, since the document must exist.
        /// </summary>
        public void RefreshActivities()
        {
            IDocument doc;
            // A read-only scope is enough because the document is only reloaded, never written.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                var includeSet = _dalFacade.Includes.DocumentIncludesSet;
                var include = includeSet.LoadContent.With(includeSet.LoadSignatures);
                // Content and signatures are loaded so the rebuilt activities work on current
                // data.
                doc = _dalFacade.Repositories.DocumentRepository.Reload(_document, include);
            }

            ViewActivity = _getViewActivityFunc(doc);
            CheckActivity = _getCheckActivityFunc(doc);
            RemoveActivity = _getRemoveActivityFunc(doc, _connection);

            // A new send activity is built only when one exists and its last run did not complete
            // the send. If it did send correctly, or none exists, SendActivity becomes null, so
            // the property no longer offers a send for this document.
            if (SendActivity != null && !SendActivity.IsDocumentSendCorrect)
            {
                SendActivity = _getSendActivityFunc(doc, _connection);
            }
            else
            {
                SendActivity = null;
            }
        }
    }
}
