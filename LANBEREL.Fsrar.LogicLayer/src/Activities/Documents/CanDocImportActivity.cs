/*
 * Checks whether a file chosen for import can be loaded as an alcohol declaration and, if it can,
 * builds the activity that imports it. The caller sets the file path with SetImporInfo before
 * running. InnerRun first rejects non-XML files, then CanImportDeclaration reads the form code,
 * version, INN and KPP from the file, requires exactly one connection matching the INN, rejects a
 * file name already stored, notes whether a form with a resource exists and asks the importer
 * factory for an importer. On success the activity exposes CanImport, the company short name and a
 * FileDocImportActivity; on rejection ImportDescription holds the reason. FileDocImportActivity
 * then parses and saves the document and prepares view, remove and check activities for it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.FormInfrastructure.Enums;
using LANBEREL.Fsrar.FormInfrastructure.SearchParams;
using LANBEREL.Fsrar.LogicLayer.ReportingStatistic;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments.Import;
using LANBEREL.Repository.Activities;

using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.IO;

namespace LANBEREL.Fsrar.LogicLayer.Activities.Documents
{
    public class CanDocImportActivity : Activity, ICanDocImportActivity<string>, ICheckDocumentHasTheForm
    {
        private readonly ISearchParamService _searchService;
        private readonly IFsrarDalFacade _dalFacade;
        private readonly IFsrarUoWService _uowService;
        private readonly IFileImportersFactory _importersFactory;
        private readonly IFsrarActivitiesSet _fsrarActivities;
        private readonly IFsrarReportingStatisticRepository _reportingStatistic;
        private readonly IFsrarFormInfoRepository _formRepository;
        private readonly IFileService _fileService;

        /// <summary>
        /// InnerRun resets the company name, the can-import flag, the description and the import
        /// activity at the start of each run, and CanImportDeclaration fills them in.
        /// </summary>
        private string _companyName;
        private bool _canImport;
        private string _importDescription;
        private IDocumentImportActivity _importActivity;
        private string _importInfo;
        /// <summary>
        /// Holds only the file name part of the import path, and is also the key for the
        /// duplicate-document check.
        /// </summary>
        private string _documentName;
        private Func<string, bool> _showConfirmFunc;
        /// <summary>
        /// Not reset at the start of a run. It is assigned only after a file passes the code, INN,
        /// connection and duplicate checks, so after an earlier rejection it keeps the value from a
        /// previous run.
        /// </summary>
        private bool _isDocumentHasTheForm;


        public CanDocImportActivity(ISearchParamService searchService, IFsrarDalFacade dalFacade, IFsrarUoWService uowService, IFileImportersFactory importersFactory, IFsrarActivitiesSet fsrarActivities, IFsrarReportingStatisticRepository reportingStatistic, IFsrarFormInfoRepository formRepository, IFileService fileService)
        {
            _searchService = searchService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _importersFactory = importersFactory;
            _fsrarActivities = fsrarActivities;
            _reportingStatistic = reportingStatistic;
            _formRepository = formRepository;
            _fileService = fileService;
        }

        public string CompanyName { get { return _companyName; } }

        public LANBEREL.Repository.Enums.ModuleType ModuleType { get { return LANBEREL.Repository.Enums.ModuleType.Fsrar; } }

        public bool CanImport { get { return _canImport; } }

        public string ImportDescription { get { return _importDescription; } }

        public string DocumentName { get { return _documentName; } }

        public IDocumentImportActivity ImportActivity { get { return _importActivity; } }
        public bool IsDocumentHasTheForm
        {
            get
            {
                return _isDocumentHasTheForm;
            }
        }

        /// <summary>
        /// Must be called before Run, because InnerRun opens this path directly and File.OpenRead
        /// throws on a null or missing path.
        /// </summary>
        public void SetImporInfo(string importInfo)
        {
            _importInfo = importInfo;
        }

        public void SetShowConfirm(Func<string, bool> showConfirmFunc)
        {
            _showConfirmFunc = showConfirmFunc;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            _canImport = false;
            _importDescription = string.Empty;
            _companyName = string.Empty;
            _importActivity = null;
            progress.ReportProgress(ModuleType.ToStringValue() + ". Анализ импортируемого файла...");

            // IsXml reads from this stream, which is disposed right away, so CanImportDeclaration
            // opens the file afresh for the parameter search.
            using (var fileStream = File.OpenRead(_importInfo))
            {
                if (!fileStream.IsXml())
                {
                    _canImport = false;
                    _importDescription = ModuleType.ToStringValue() + ". Документ не может быть импортирован.";
                    return;
                }
            }

            // The out arguments write straight into the result fields that back the public
            // properties.
            _canImport = CanImportDeclaration(out _importDescription, out _companyName, out _importActivity);
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure. Every exit path sets all three
        /// outs: on failure an empty company name and a null activity, on success an empty
        /// description.
        /// </summary>
        private bool CanImportDeclaration(out string importDescription, out string companyName, out IDocumentImportActivity importActivity)
        {
            _documentName = Path.GetFileName(_importInfo);
            using (var fileStream = File.OpenRead(_importInfo))
            {
                // All four parameters are read from the same open stream passed to each
                // GetParamValue call, and each result is cast with as string, so a non-string
                // value becomes null.
                var code = _searchService.GetParamValue(fileStream, FsrarReportParams.FormCode) as string;
                var version = _searchService.GetParamValue(fileStream, FsrarReportParams.FormVersion) as string;
                // A missing form code rejects the file. A null version is not checked here; it
                // simply finds no form in the lookup below.
                if (code.IsNull())
                {
                    companyName = string.Empty;
                    importDescription = "Документ не является алкогольной декларацией.";
                    importActivity = null;
                    return false;
                }

                var inn = _searchService.GetParamValue(fileStream, FsrarReportParams.INN_NP) as string;
                var kpp = _searchService.GetParamValue(fileStream, FsrarReportParams.KPP_NP) as string;
                // The INN must be present, and the KPP is required only when the INN is not 12
                // characters long. For example, a 12-character INN with no KPP passes, while a
                // 10-character INN with no KPP is rejected.
                if (string.IsNullOrEmpty(inn) || (inn.Length != 12 && string.IsNullOrEmpty(kpp)))
                {
                    companyName = string.Empty;
                    importDescription = "Декларация не содержит ИНН или КПП.";
                    importActivity = null;
                    return false;
                }

                IConnection connection;
                // Connections are matched by INN alone, in a new transaction. Both zero matches
                // and more than one match reject the file, so an INN shared by two connections
                // blocks import.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceCreateNewTransaction))
                {
                    var builder = new FsrarConnectionQueryParam { CompanyInn = inn };
                    var connectionCollection = _dalFacade.Repositories.ConnectionRepository.Query(builder);
                    if (connectionCollection.Count() == 0)
                    {
                        companyName = string.Empty;
                        importDescription = "Не найдено подходящего подключения ФСРАР.";
                        importActivity = null;
                        return false;
                    }
                    if (connectionCollection.Count() > 1)
                    {
                        companyName = string.Empty;
                        importDescription = "Найдено более одного подходящего подключения ФСРАР.";
                        importActivity = null;
                        return false;
                    }
                    // The connection stays in use after this scope ends and is handed to the
                    // import activity, which reads its Company.
                    connection = connectionCollection.First();
                }
                
                // The file is rejected if any stored document has the same file name, compared
                // without its directory.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceCreateNewTransaction))
                {
                    var builder = new FsrarDocumentQueryParam { FileName = _documentName };
                    if (_dalFacade.Repositories.DocumentRepository.QueryCount(builder) > 0)
                    {
                        companyName = string.Empty;
                        importDescription = "В системе уже присутствует документ с таким же именем.";
                        importActivity = null;
                        return false;
                    }
                }

                // The form must match both the reporting identifier (against the form code) and
                // the version. The result does not decide whether import is allowed.
                IFsrarFormInfo formInfo = _formRepository.GetAll().FirstOrDefault(f => f.ReportingInfo != null && f.ReportingInfo.Identifier == code && f.Version == version);

                _isDocumentHasTheForm = formInfo.IsNotNull() && formInfo.FormResource.IsNotNull();

                IFileImporter importer;
                // The factory chooses the importer from the full file path.
                if (_importersFactory.TryGetImporterBy(_importInfo, out importer))
                {
                    companyName = connection.Company.CompanyShortName;
                    // The import activity gets the full path and reopens the file itself when it
                    // runs.
                    importActivity = new FileDocImportActivity(connection, _importInfo, importer, _dalFacade, _uowService, _fsrarActivities, _reportingStatistic,_fileService);
                    importDescription = string.Empty;
                    return true;
                }

                companyName = string.Empty;
                importDescription = "Нет подходящего способа импорта декларации.";
                importActivity = null;
                return false;
            }
        }
    }

    /// <summary>
    /// Imports one file into one connection. RemoveActivity, CheckActivity and ViewActivity stay
    /// null until a run gets past the commit.
    /// </summary>
    class FileDocImportActivity : Activity, IDocumentImportActivity
    {
        private readonly IFileImporter _importer;
        private readonly IFsrarDalFacade _dalFacade;
        private readonly IFsrarUoWService _uowService;
        private readonly IFsrarActivitiesSet _fsrarActivities;
        private readonly IFsrarReportingStatisticRepository _reportingStatistic;
        private readonly IConnection _targetConnection;
        private readonly IFileService _fileService;
        private readonly string _documentFileName;

        private IDocument _formedDocument;


        public FileDocImportActivity(IConnection connection, string documentFileName, IFileImporter importer, IFsrarDalFacade dalFacade, IFsrarUoWService uowService, IFsrarActivitiesSet fsrarActivities, IFsrarReportingStatisticRepository reportingStatistic, IFileService fileService)
        {
            _importer = importer;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _fsrarActivities = fsrarActivities;
            _reportingStatistic = reportingStatistic;
            _targetConnection = connection;
            _fileService = fileService;
            _documentFileName = documentFileName;
        }

        public IActivity RemoveActivity { get; private set; }

        public IDocumentCheckActivity CheckActivity { get; private set; }

        public IDocumentViewActivity ViewActivity { get; private set; }

        public IDocumentSendActivity SendActivity { get; private set; }


        /// <summary>
        /// _formedDocument is assigned as soon as the importer returns. Before that it is null, and
        /// this method then throws NullReferenceException.
        /// </summary>
        public Guid GetFormedDocumentIdentifier()
        {
            return _formedDocument.Identifier;
        }

        public void RefreshActivities()
        {

        }

        /// <summary>
        /// Parsing, saving and commit share one read-write transaction. Any exception halts the
        /// activity and is reported through progress instead of being rethrown.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceCreateNewReadWriteTransaction))
                using (var stream = _fileService.OpenFile(_documentFileName,false))
                {
                    // The document is stored under the name part of the path, the same value the
                    // duplicate check compared against.
                    _formedDocument = _importer.Import(Path.GetFileName(_documentFileName), stream, _targetConnection);
                    _dalFacade.Repositories.DocumentRepository.Save(_formedDocument);
                    // Commit happens before the follow-up activities are built, so they receive a
                    // document that is already saved.
                    scope.Commit();
                }
                ViewActivity = _fsrarActivities.GetDocumentViewActivity(_formedDocument);
                // Removal is prepared for a list holding only this document, under the
                // connection's company.
                RemoveActivity = _fsrarActivities.GetRemoveDocumentsActivity(new List<IDocument> { _formedDocument }, _targetConnection.Company);
                CheckActivity = _fsrarActivities.GetCheckDocumentActivity(_formedDocument);
                progress.ReportProgress("Импорт документа {0} успешно выполнен.".SetParams(_formedDocument.FileName));
            }
            catch (Exception ex)
            {
                IsHalted = true;
                progress.ReportError(ex);
            }
        }
    }
}
