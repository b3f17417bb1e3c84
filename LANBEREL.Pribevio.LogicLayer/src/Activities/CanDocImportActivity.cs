/*
 * Checks whether a file can be imported before the import itself runs. InnerRun passes the string
 * set by SetImporInfo to the validation controller. If validation passes, it looks up an
 * available, non-archive connection by the validated registration number and builds a
 * FileDocImportActivity for that connection. Results are published through read-only properties
 * rather than a return value: CanImport, ImportDescription, CompanyName, DocumentName,
 * ValidationResult and the two form-version flags. SetImporInfo must be called before the activity
 * runs, because every step reads _importInfo. Any exception during the analysis is replaced by a
 * generic file-format message instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.Entities.Document;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Validators;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pribevio;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    /// <summary>
    /// Активность для анализа импортируемого документа
    /// </summary>
    public sealed class CanDocImportActivity : Activity, ICanDocImportActivity<string>, IPribevioValidationActivity,
        ICanDocImportActivityVersionCheck, ICheckDocumentHasTheForm
    {
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioReportingStatisticRepository _reportingStatistic;
        private readonly IValidationControler _validationControler;
        private readonly IFormSchemasFacade _schemasFacade;
        private readonly IWindowsIdentifyService _windowsIdentifyService;
        private readonly IFileService _fileService;
        private readonly IUserHistoryService _userHistoryService;
        private readonly ICorrectorFactory _correctorFactory;
        /// <summary>
        /// These delegate factories are not called here; they are only forwarded to the
        /// FileDocImportActivity built during InnerRun.
        /// </summary>
        private readonly Func<IDocument, bool, IDocumentCheckActivity> _getCheckActivityFunc;
        private readonly Func<IDocument, IConnection, IActivity> _getRemoveActivityFunc;
        private readonly Func<IDocument, IConnection, IDocumentSendActivity> _getSendActivityFunc;
        private readonly Func<IDocument, IDocumentViewActivity> _getViewActivityFunc;
        /// <summary>
        /// This delegate is forwarded to the validation controller as its second argument.
        /// </summary>
        private readonly Func<IEnumerable<IConnection>, IConnection> _chooseConnectionFunc;
        private Func<string, bool> _showConfirmFunc;
        /// <summary>
        /// This field is null until SetImporInfo is called. It is used in the progress message, in
        /// validation and as the import source of the created activity.
        /// </summary>
        private string _importInfo;

        public CanDocImportActivity(IPribevioDalFacade dalFacade, IPribevioUoWService uowService,
            IPribevioReportingStatisticRepository reportingStatistic,
            IValidationControler validationControler,
            IFormSchemasFacade schemasFacade,
            IWindowsIdentifyService windowsIdentifyService,
            IFileService fileService, IUserHistoryService userHistoryService, ICorrectorFactory correctorFactory,
            Func<IDocument, bool, IDocumentCheckActivity> getCheckActivityFunc,
            Func<IDocument, IConnection, IActivity> getRemoveActivityFunc,
            Func<IDocument, IConnection, IDocumentSendActivity> getSendActivityFunc,
            Func<IDocument, IDocumentViewActivity> getViewActivityFunc,
            Func<IEnumerable<IConnection>, IConnection> chooseConnectionFunc)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _reportingStatistic = reportingStatistic;
            _validationControler = validationControler;
            _schemasFacade = schemasFacade;
            _windowsIdentifyService = windowsIdentifyService;
            _fileService = fileService;
            _userHistoryService = userHistoryService;
            _correctorFactory = correctorFactory;

            _getCheckActivityFunc = getCheckActivityFunc;
            _getRemoveActivityFunc = getRemoveActivityFunc;
            _getSendActivityFunc = getSendActivityFunc;
            _getViewActivityFunc = getViewActivityFunc;
            _chooseConnectionFunc = chooseConnectionFunc;
        }

        /// <summary>
        /// Название компании владельца проверяемой организации
        /// </summary>
        public string CompanyName { get; private set; }

        public ModuleType ModuleType
        {
            // This property returns the same value for every instance.
            get { return ModuleType.Pribevio; }
        }

        /// <summary>
        /// Можно ли импортировать документ
        /// </summary>
        public bool CanImport { get; private set; }
        /// <summary>
        /// Описание, связаное с импортом документа
        /// </summary>
        public string ImportDescription { get; private set; }

        /// <summary>
        /// Название документа подходящего для импорта
        /// </summary>
        public string DocumentName { get; private set; }

        /// <summary>
        /// This property is null until a run finds a matching connection. InnerRun does not clear
        /// it at the start, so a reused instance keeps the activity from an earlier run.
        /// </summary>
        public IDocumentImportActivity ImportActivity { get; private set; }

        public void SetImporInfo(string importInfo)
        {
            _importInfo = importInfo;
        }

        public IValidationDocumentResult ValidationResult { get; private set; }

        public void SetShowConfirm(Func<string, bool> showConfirmFunc)
        {
            _showConfirmFunc = showConfirmFunc;
        }

        public bool NeedShowActualVersionNotification { get; private set; }

        public bool IsDocumentHasTheForm { get; private set; }

        protected override void InnerRun(IProgressReport progress)
        {
            // Only these two results are reset on each run. An early return or exception therefore
            // leaves CanImport false, while the other result properties keep whatever they already
            // held.
            CanImport = false;
            ImportDescription = string.Empty;
            progress.ReportProgress(string.Format(Text.Import_Analyze, _importInfo));
            try
            {
                // The validation controller receives the connection-chooser delegate along with
                // the import string.
                ValidationResult = _validationControler.Validate(_importInfo, _chooseConnectionFunc);
                // Any validation error ends the analysis. Messages are joined with newlines, with
                // none after the last, so errors "A" and "B" give "A" + NewLine + "B".
                if (ValidationResult.ListErrors.Count != 0)
                {
                    foreach (var exception in ValidationResult.ListErrors)
                    {
                        ImportDescription += exception.Message;
                        if (ValidationResult.ListErrors.Last() != exception)
                        {
                            ImportDescription += Environment.NewLine;
                        }
                    }
                    return;
                }
                // One unit-of-work scope covers both the connection query and the form-schema
                // lookup below.
                using (_uowService.GetScope())
                {
                    // Only available connections that are not for an archive company match. If
                    // several share the registration number, the first one the query returns is
                    // used.
                    IConnection connection = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam
                    {
                        RegNumber = ValidationResult.RegNum,
                        IsAvailable = true,
                        ForArchiveCompany = false                   
                    })
                        .FirstOrDefault();
                    // With no matching connection, CanImport stays false and the description names
                    // the missing company.
                    if (connection.IsNull())
                    {
                        ImportDescription = Text.Import_NotCompany;
                        return;
                    }
                    CompanyName = connection.Company.TitleWithComment;
                    // If DocType has no value, .Value throws before CanImport is set, and the
                    // catch below turns this into the file-format message.
                    ImportActivity = new FileDocImportActivity(connection, _importInfo, ValidationResult.DocType.Value,
                        ValidationResult.Version, ValidationResult.Year, ValidationResult.Quart, 
                        ValidationResult.CorrectionNumber, _dalFacade, _uowService, _reportingStatistic, 
                        ValidationResult.FormType,_windowsIdentifyService,
                        _fileService, _getCheckActivityFunc, _getRemoveActivityFunc, _getSendActivityFunc, _getViewActivityFunc,
                         _userHistoryService, _correctorFactory);
                    // CanImport is set before the version check. If the form lookup below throws,
                    // CanImport stays true while ImportDescription becomes the file-format error.
                    CanImport = true;

                    // Without a version, the two form flags are not touched and keep their earlier
                    // values, which are false on a fresh instance.
                    if (!ValidationResult.Version.IsNullEmpty())
                    {
                        IPribevioFormInfo currentFormInfo = _schemasFacade.GetFormByTypeAndVersion(ValidationResult.FormType.Value, ValidationResult.Version);
                        // The form counts as present only when both the form info and its resource
                        // exist.
                        IsDocumentHasTheForm = currentFormInfo.IsNotNull() && currentFormInfo.FormResource.IsNotNull();
                        // A form whose End date is before today marks the version as outdated; for
                        // example, an End of yesterday sets the flag. A missing form info gives
                        // false.
                        if (currentFormInfo.IsNotNull() && currentFormInfo.End < DateTime.Today)
                        {
                            NeedShowActualVersionNotification = true;
                        }
                        else
                        {
                            NeedShowActualVersionNotification = false;
                        }
                    }
                }
                // This point is reached only after validation passed and a connection was found.
                if (ValidationResult.DocType.HasValue)
                    DocumentName = ValidationResult.DocType.FriendlyName();
            }
            catch (Exception)
            {
                // Every exception, whether from validation, the DAL or the schema facade, produces
                // the same message, and its details are discarded.
                ImportDescription = Text.ErrFileFormat;
            }
            // On success ImportDescription is empty, so only failure messages reach the progress
            // report.
            if (!string.IsNullOrEmpty(ImportDescription))
                progress.ReportProgress(ImportDescription);
        }
    }
}
