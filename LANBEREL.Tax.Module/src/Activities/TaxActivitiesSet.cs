/*
 * Assembles the tax module's activities: each Get method constructs a new activity object from
 * services injected once through the constructor and held in fields for the lifetime of this set.
 * Many sending, receiving and import activities are given refresh activities for certificates and
 * post server data, built in update mode and grouped with CompoundActivity, so that a caller
 * receives one ready-made unit. Sync activities all share the same sync lock repository, mail
 * activities share the mail exchange lock repository, and update activities share the
 * infrastructure update lock repository. Several factory methods are virtual, and composite
 * builders such as GetTaxImportActivity call them, so an override is also picked up by those
 * composites. Two protected helpers show modal Windows Forms dialogs and return the dialog result
 * together with the chosen path.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.CameralCheckModel;
using LANBEREL.DictionaryRepository;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.MailExchange;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.Synchronization;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.UploadingGniAnswers;
using LANBEREL.Tax.Module.Factories;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Misc;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;
using LANBEREL.WpfFormEngine;
using System;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Includes;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Windows.Forms;

namespace LANBEREL.Tax.Module.Activities
{
    /// <summary>
    /// Holds no state of its own beyond injected services, except for the optional certificate
    /// search delegate set by the second constructor.
    /// </summary>
    public class TaxActivitiesSet : ITaxActivitiesSet
    {

        /// <summary>
        /// Unit-of-work service for the tax data store; activities open their transactional scopes
        /// through it.
        /// </summary>
        protected ITaxUoWService _uowService;

        /// <summary>
        /// Data access facade for tax entities, giving repositories and include sets used when
        /// reloading entities.
        /// </summary>
        protected ITaxDalFacade _dalFacade;

        protected IEventAggregator _eventAggregator;

        /// <summary>
        /// Filled from the constructor parameter named repFacade; it is the transport layer used by
        /// signing, encryption, bank unloading and mail processing.
        /// </summary>
        protected ITransportLayerFacade _transportFacade;

        /// <summary>
        /// Lock repository handed to every mail send, receive and process activity, so that they
        /// coordinate over the same mail exchange locks.
        /// </summary>
        protected IMailExchangeLockRepository _mailExchangeLockService;

        protected IApplicationSettingsService _appSettings;

        protected ITaxSettingsService _settings;

        protected ILoggerFacade _logger;

        /// <summary>
        /// Search engine service passed to the import activities.
        /// </summary>
        protected ISearchParamEngineService _searchService;

        /// <summary>
        /// Form schemas facade used by the import activities; a second instance of the same
        /// interface is kept in _schemasFacade.
        /// </summary>
        protected IFormSchemasFacade _formFacade;

        protected ITaxTalmetraService _talmetraService;

        protected ICameralCheckService _cameralService;

        protected IHostContentFactory _hostFactory;

        protected IRegionManager _regionManager;

        /// <summary>
        /// Factory for mail clients, needed by every activity that talks to the mail server.
        /// </summary>
        protected IMailClientFactory _mailClientFactory;

        protected IRegisterSessionService _registerSessionService;

        /// <summary>
        /// Reporting statistic repository passed to most document, mail and import activities.
        /// </summary>
        protected ITaxReportingStatisticRepository _reportingStatisctic;

        protected INotifyIconBuilderFactory _notifierFactory;

        protected IInfrastructureActivitiesSet _infrastructureActivities;

        protected IReportingDataManageService _reportingDataManageService;

        protected IDocumentCopyBuilder _documentCopyBuilder;

        protected IVariableResources _varRes;

        protected IApplicationState _appState;

        protected IAttachmentsService _attachmentsService;

        protected IAutoCreationBuilderFactory _autoCreationFactory;

        /// <summary>
        /// Sync service shared by every sync activity built here, including the ones nested inside
        /// the group import and express send chains.
        /// </summary>
        private ITaxSyncService _syncService;

        /// <summary>
        /// Null unless the second constructor was used; SearchCertificateFunc falls back to a store
        /// lookup when it is null.
        /// </summary>
        protected Func<string, string, X509Certificate2> _searchCertificate;

        /// <summary>
        /// Shared by all sync activities so that concurrent syncs see the same locks.
        /// </summary>
        protected ISyncLockRepository _syncLockRepository;

        /// <summary>
        /// WCF factory used by the update activities and by connection import.
        /// </summary>
        protected IWcfFactory _wcfFactory;

        protected ISerializableDictionaryService _dictionaryService;

        protected IDocumentSaveService _saveService;

        /// <summary>
        /// Second form schemas facade, used by check, view and unload activities, separate from
        /// _formFacade used by imports.
        /// </summary>
        private IFormSchemasFacade _schemasFacade;

        private IDocInfrastructureStatusService _docStatusService;

        /// <summary>
        /// Unit-of-work service for the infrastructure store; update activities pair it with the
        /// infrastructure update lock repository.
        /// </summary>
        private IInfrastructureUoWService _uowInfrastructureService;

        /// <summary>
        /// Only its UpdateLockRepository is read here, and it is passed to every update activity.
        /// </summary>
        private IInfrastructureDalFacade _infrastructureDalFacade;

        private IDocumentBusinessValidationService _documentValidationService;

        /// <summary>
        /// View factory used only by the document check activity.
        /// </summary>
        private readonly ITaxViewFactory _viewFactory;

        /// <summary>
        /// Uploader factory used only by the tax authority answer upload activity.
        /// </summary>
        private readonly IGniAnswerUploaderFactory _uploaderFactory;

        private readonly IFileNameTransformsFactory _fileNameTransforms;

        private readonly IProcurationService _procurationService;

        private readonly IDocumentInfoFactory _documentInfoFactory;

        private readonly IDocumentTransformFactory _documentTransformFactory;

        private IWindowsIdentifyService _windowsIdentifyService;

        /// <summary>
        /// Dictionary repository used only by the update activity for tax authority codes.
        /// </summary>
        private readonly IDictionaryRepository _dicRep;

        private readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;

        private readonly IContentTypeService _contentTypeService;

        protected readonly IUserHistoryService _userHistoryService;

        protected readonly ICertificateInstaller _certificateInstaller;

        private readonly IFileService _fileService;

        private readonly IDialogService _dialogService;

        private readonly ICryptoService _cryptoService;

        /// <summary>
        /// Send builder factory passed only to the express exchange activity.
        /// </summary>
        private readonly ISendDocumentsBuilderFactory _sendDocumentsBuilderFactory;

        private readonly IDispatcherService _dispatcherService;

        private readonly ITaxDocumentExporter _taxDocumentExporter;

        private readonly ITaxPrintFacade _printFacade;

        /// <summary>
        /// Params catalog factory passed only to the document unload activity.
        /// </summary>
        private readonly IDocumentParamsCatalogFactory _paramsCatalogFactory;


        /// <summary>
        /// The constructor marked for Unity injection takes every service except the certificate
        /// search delegate, so a container-built instance leaves _searchCertificate null and uses
        /// the default store lookup.
        /// </summary>
        [InjectionConstructor]
        public TaxActivitiesSet(
            ITaxUoWService uowService,
            ITaxDalFacade dalFacade,
            IEventAggregator eventAggregator,
            ITransportLayerFacade repFacade,
            IMailExchangeLockRepository mailExchangeLockService,
            IApplicationSettingsService appSettings,
            ITaxSettingsService settings,
            ILoggerFacade logger,
            ISearchParamEngineService searchService,
            IFormSchemasFacade formFacade,
            ITaxTalmetraService talmetraService,
            ICameralCheckService cameralService,
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            IMailClientFactory mailClientFactory,
            IRegisterSessionService registerSessionService,
            ITaxReportingStatisticRepository reportingStatisctic,
            INotifyIconBuilderFactory notifierFactory,
            IInfrastructureActivitiesSet infrastructureActivities,
            IReportingDataManageService reportingDataManageService,
            IDocumentCopyBuilder documentCopyBuilder,
            IVariableResources varRes,
            IApplicationState appState,
            IAttachmentsService attachmentsService,
            IAutoCreationBuilderFactory autoCreationFactory,
            ITaxSyncService syncService,
            ISyncLockRepository syncLockRepository,
            IWcfFactory wcfFactory,
            ISerializableDictionaryService dictionaryService,
            IDocumentSaveService saveService,
            IFormSchemasFacade schemasFacade,
            IDocInfrastructureStatusService docStatusService,
            IInfrastructureUoWService uowInfrastructureService,
            IInfrastructureDalFacade infrastructureDalFacade,
            IDocumentBusinessValidationService documentValidationService,

            ITaxViewFactory viewFactory,
            IGniAnswerUploaderFactory uploaderFactory,
            IFileNameTransformsFactory fileNameTransforms,
            IProcurationService procurationService,
            IDocumentInfoFactory documentInfoFactory,
            IDocumentTransformFactory documentTransformFactory,
            IWindowsIdentifyService windowsIdentifyService,
            IDictionaryRepository dicRep,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
            IUserHistoryService userHistoryService,
            IContentTypeService contentTypeService,
            ICertificateInstaller certificateInstaller,
            IFileService fileService,
            IDialogService dialogService,
            ICryptoService cryptoService,
            ISendDocumentsBuilderFactory sendDocumentsBuilderFactory,
            IDispatcherService dispatcherService,
            ITaxDocumentExporter taxDocumentExporter,
            ITaxPrintFacade printFacade,
            IDocumentParamsCatalogFactory paramsCatalogFactory)
        {
            // Each parameter is stored unchanged; no argument is checked for null here, so a
            // missing service shows up only when an activity that needs it is built or run.
            _uowService = uowService;
            _dalFacade = dalFacade;
            _eventAggregator = eventAggregator;
            // The parameter named repFacade is stored as the transport facade.
            _transportFacade = repFacade;
            _mailExchangeLockService = mailExchangeLockService;
            _appSettings = appSettings;
            _settings = settings;
            _logger = logger;
            _searchService = searchService;
            _formFacade = formFacade;
            _talmetraService = talmetraService;
            _cameralService = cameralService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _mailClientFactory = mailClientFactory;
            _registerSessionService = registerSessionService;
            _reportingStatisctic = reportingStatisctic;
            _notifierFactory = notifierFactory;
            _infrastructureActivities = infrastructureActivities;
            _reportingDataManageService = reportingDataManageService;
            _documentCopyBuilder = documentCopyBuilder;
            _varRes = varRes;
            _appState = appState;
            _attachmentsService = attachmentsService;
            _autoCreationFactory = autoCreationFactory;
            _syncService = syncService;
            _syncLockRepository = syncLockRepository;
            _wcfFactory = wcfFactory;
            _dictionaryService = dictionaryService;
            _saveService = saveService;
            _schemasFacade = schemasFacade;
            _docStatusService = docStatusService;
            _uowInfrastructureService = uowInfrastructureService;
            _infrastructureDalFacade = infrastructureDalFacade;
            _documentValidationService = documentValidationService;
            _viewFactory = viewFactory;
            _uploaderFactory = uploaderFactory;
            _fileNameTransforms = fileNameTransforms;
            _procurationService = procurationService;
            _documentInfoFactory = documentInfoFactory;
            _documentTransformFactory = documentTransformFactory;
            _windowsIdentifyService = windowsIdentifyService;
            _dicRep = dicRep;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _userHistoryService = userHistoryService;
            _contentTypeService = contentTypeService;
            _certificateInstaller = certificateInstaller;
            _fileService = fileService;
            _dialogService = dialogService;
            _cryptoService = cryptoService;
            _sendDocumentsBuilderFactory = sendDocumentsBuilderFactory;
            _dispatcherService = dispatcherService;
            _taxDocumentExporter = taxDocumentExporter;
            _printFacade = printFacade;
            _paramsCatalogFactory = paramsCatalogFactory;
        }

        /// <summary>
        /// Same parameter list plus a certificate search delegate inserted after the validation
        /// service; it chains to the injection constructor and then stores the delegate.
        /// </summary>
        public TaxActivitiesSet(
            ITaxUoWService uowService,
            ITaxDalFacade dalFacade,
            IEventAggregator eventAggregator,
            ITransportLayerFacade repFacade,
            IMailExchangeLockRepository mailExchangeLockService,
            IApplicationSettingsService appSettings,
            ITaxSettingsService settings,
            ILoggerFacade logger,
            ISearchParamEngineService searchService,
            IFormSchemasFacade formFacade,
            ITaxTalmetraService talmetraService,
            ICameralCheckService cameralService,
            IHostContentFactory hostFactory,
            IRegionManager regionManager,
            IMailClientFactory mailClientFactory,
            IRegisterSessionService registerSessionService,
            ITaxReportingStatisticRepository reportingStatisctic,
            INotifyIconBuilderFactory notifierFactory,
            IInfrastructureActivitiesSet infrastructureActivities,
            IReportingDataManageService reportingDataManageService,
            IDocumentCopyBuilder documentCopyBuilder,
            IVariableResources varRes,
            IApplicationState appState,
            IAttachmentsService attachmentsService,
            IAutoCreationBuilderFactory autoCreationFactory,
            ITaxSyncService syncService,
            ISyncLockRepository syncLockRepository,
            IWcfFactory wcfFactory,
            ISerializableDictionaryService dictionaryService,
            IDocumentSaveService saveService,
            IFormSchemasFacade schemasFacade,
            IDocInfrastructureStatusService docStatusService,
            IInfrastructureUoWService uowInfrastructureService,
            IInfrastructureDalFacade infrastructureDalFacade,
            IDocumentBusinessValidationService documentValidationService,
            Func<string, string, X509Certificate2> searchCertificate,

            ITaxViewFactory viewFactory,
            IGniAnswerUploaderFactory uploaderFactory,
            IFileNameTransformsFactory fileNameTransforms,
            IProcurationService procurationService,
            IDocumentInfoFactory documentInfoFactory,
            IDocumentTransformFactory documentTransformFactory,
            IWindowsIdentifyService windowsIdentifyService,
            IDictionaryRepository dicRep,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
            IUserHistoryService userHistoryService,
            IContentTypeService contentTypeService,
            ICertificateInstaller certificateInstaller,
            IFileService fileService,
            IDialogService dialogService,
            ICryptoService cryptoService,
            ISendDocumentsBuilderFactory sendDocumentsBuilderFactory,
            IDispatcherService dispatcherService,
            ITaxDocumentExporter taxDocumentExporter,
            ITaxPrintFacade printFacade,
            IDocumentParamsCatalogFactory paramsCatalogFactory
            ) :
            this(
            uowService,
            dalFacade,
            eventAggregator,
            repFacade,
            mailExchangeLockService,
            appSettings,
            settings,
            logger,
            searchService,
            formFacade,
            talmetraService,
            cameralService,
            hostFactory,
            regionManager,
            mailClientFactory,
            registerSessionService,
            reportingStatisctic,
            notifierFactory,
            infrastructureActivities,
            reportingDataManageService,
            documentCopyBuilder,
            varRes,
            appState,
            attachmentsService,
            autoCreationFactory,
            syncService,
            syncLockRepository,
            wcfFactory,
            dictionaryService,
            saveService,
            schemasFacade,
            docStatusService,
            uowInfrastructureService,
            infrastructureDalFacade,
            documentValidationService,
            viewFactory,
            uploaderFactory,
            fileNameTransforms,
            procurationService,
            documentInfoFactory,
            documentTransformFactory,
            windowsIdentifyService,
            dicRep,
            checkNeedRereleaseCertificate,
            userHistoryService,
            contentTypeService,
            certificateInstaller,
            fileService,
            dialogService,
            cryptoService,
            sendDocumentsBuilderFactory,
            dispatcherService,
            taxDocumentExporter,
            printFacade,
            paramsCatalogFactory)
        {
            // Assigned after the chained constructor has finished, so every other field is already
            // set when this one is written.
            _searchCertificate = searchCertificate;
        }

        /// <summary>
        /// The caller provides the view delegate: given the file paths and a company chooser, it
        /// produces the group import view.
        /// </summary>
        public ICanDocsGroupImportActivity<string> GetCanDocsGroupImportActivity(Func<IEnumerable<string>, Func<IEnumerable<ICompany>, ICompany>, object> getGroupImportView)
        {
            // Passes this set to the activity, so the group import can request further activities
            // from the same factory.
            return new CanDocsGroupImportActivity(
                getGroupImportView,
                _settings,
                _searchService,
                _dalFacade,
                _uowService,
                _reportingStatisctic,
                _reportingDataManageService,
                _eventAggregator,
                this,
                _saveService,
                _formFacade,
                _fileNameTransforms,
                _documentInfoFactory,
                _windowsIdentifyService,
                _documentTransformFactory,
                _contentTypeService,
                _fileService);
        }

        /// <summary>
        /// Virtual so that a subclass can substitute the single-document import;
        /// GetTaxImportActivity builds on this method.
        /// </summary>
        public virtual ICanDocImportActivity<string> GetCanDocImportActivity()
        {
            // This set is passed in as well, letting the import obtain follow-up activities, for
            // example checks or sends, from here.
            return
                new CanDocImportActivity(
                    _searchService, _dalFacade, _uowService, _formFacade, _eventAggregator, _talmetraService,
                    _cameralService, _hostFactory, _regionManager, this, _settings, _reportingStatisctic,
                    _attachmentsService, _autoCreationFactory, _transportFacade, _procurationService, _fileNameTransforms
                    , _documentInfoFactory, _windowsIdentifyService, _userHistoryService,
                    _fileService, _dialogService, _cryptoService);
        }

        /// <summary>
        /// Returns a compound of two steps: the NDS group import with sending, followed by a report
        /// sync for the connection the import ended up targeting.
        /// </summary>
        public virtual IActivity GetNdsGroupImportActivity(IEnumerable<string> documentsPathes, Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc)
        {
            // Certificates and post server data are refreshed in update mode. The pair runs as one
            // compound step inside the group import.
            var updateCertsActivity = GetUpdateCertificatesActivity(UpdateMode.Update);
            // Both update activities come from the virtual getters, so overrides of those getters
            // also apply inside this chain.
            var updatePostServerActivity = GetUpdatePostServerActivity(UpdateMode.Update);
            // SearchCertificateFunc is passed as the getter's current value, which is either the
            // injected delegate or the default store lookup.
            var ndsSendActivity = new NdsGroupImportActivity(
                documentsPathes, _searchService, _dalFacade, _uowService, _transportFacade, _mailExchangeLockService,
                _settings, _mailClientFactory, _logger, _registerSessionService, _reportingStatisctic, _reportingDataManageService,
                _eventAggregator, _appState, SearchCertificateFunc, _saveService, _formFacade,
                new CompoundActivity(updateCertsActivity, updatePostServerActivity),
                _fileNameTransforms,
                chooseCompanyFunc,
                _documentInfoFactory,
                _documentTransformFactory,
                _windowsIdentifyService
                );

            // The lambda captures ndsSendActivity itself, so TargetConnection is read only when
            // the action runs, not while this method is building the chain; the cancel delegate is
            // wrapped so the sync sees later changes to the cancel state.
            var reportSydAct = new ActionActivity((progressReport, needCancel) =>
                new ReportingSendSyncForConnectionActivity(_syncService, ndsSendActivity.TargetConnection, () => needCancel(), _syncLockRepository).Run(progressReport));

            // The report sync is listed after the import, so the import's target connection is
            // available by the time the action reads it.
            return new CompoundActivity(ndsSendActivity, reportSydAct);
        }

        /// <summary>
        /// Wraps a single-file import: the file path is set on the import activity before it is
        /// handed to TaxImportActivity.
        /// </summary>
        public IActivity GetTaxImportActivity(string filePath)
        {
            // The call goes through the virtual getter, so an overridden single-document import is
            // the one that gets wrapped.
            var originActivity = GetCanDocImportActivity();
            originActivity.SetImporInfo(filePath);

            return new TaxImportActivity(originActivity);
        }

        /// <summary>
        /// Sends and receives reporting sync for one connection under the shared sync lock
        /// repository.
        /// </summary>
        public virtual IActivity GetReportingSendReceiveSyncActivity(IConnection connection)
        {
            return new ReportingSendReceiveSyncActivity(_syncService, connection, _syncLockRepository);
        }

        /// <summary>
        /// Syncs company parameters for one connection using the same sync service and lock
        /// repository as the reporting syncs.
        /// </summary>
        public virtual IActivity GetCompanyParametersSyncActivity(IConnection connection)
        {
            return new CompanyParametersSyncActivity(_syncService, connection, _syncLockRepository);
        }

        /// <summary>
        /// Receive-side reporting sync for a company; unlike the per-connection variants it also
        /// gets the DAL facade and unit of work.
        /// </summary>
        public IForCompanyActivity GetReportingReceiveSyncActivity()
        {
            return new ReportingReceiveSyncActivity(_syncService, _dalFacade, _uowService, _syncLockRepository);
        }

        /// <summary>
        /// Send-side counterpart of the receive sync, built from the same services.
        /// </summary>
        public IForCompanyActivity GetReportingSendSyncActivity()
        {
            return new ReportingSendSyncActivity(_syncService, _dalFacade, _uowService, _syncLockRepository);
        }

        /// <summary>
        /// Gives the background activity this set, so it obtains its sync and mail activities from
        /// the virtual getters here; the event is forwarded to it unchanged.
        /// </summary>
        public IActivity GetBackgroundSyncAndMailActivity(CompositePresentationEvent<IConnection> mailCompleteEvent)
        {
            return new BackgroundSyncAndMailActivity(this, _settings, mailCompleteEvent);
        }

        /// <summary>
        /// Builds the express send chain for a single connection. Before any activity is created,
        /// the documents and the connection are reloaded with the relations that signing,
        /// encryption and sending read.
        /// </summary>
        public virtual IDocumentSendActivity GetExpressSendActivity(IConnection connection, IList<IDocumentWithSign> documentsWithSign, Func<string, bool> showConfirmFunc)
        {
            // Opens a Required scope, so the reloads join an ambient unit of work if one exists;
            // the scope is disposed before the activities are constructed.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                // The include set is fetched once and combined for each document below.
                var documentIncludes = _dalFacade.Includes.DocumentIncludes;
                // Each element of the caller's list is updated in place: its Document is replaced
                // by the reloaded entity, so the caller's list holds the reloaded documents after
                // this method returns.
                for (int i = 0; i < documentsWithSign.Count; i++)
                {
                    // The combined includes cover procuration, route, attachments, signatures,
                    // tax, content and reporting data, so later steps can read these relations
                    // without loading them again.
                    documentsWithSign[i].Document = _dalFacade.Repositories.DocumentRepository.Reload(documentsWithSign[i].Document, documentIncludes.IncludeProcuration.With(documentIncludes.IncludeRoute)
                        .With(documentIncludes.LoadAttachments).With(documentIncludes.LoadSignatures)
                        .With(documentIncludes.IncludeTax).With(documentIncludes.IncludeContent).With(documentIncludes.IncludeReportingData));
                }
                // The parameter is reassigned, so every lambda and activity built below captures
                // the reloaded connection with its procuration, not the one the caller passed in.
                connection = _dalFacade.Repositories.ConnectionRepository.Reload(connection, _dalFacade.Includes.ConnectionIncludesSet.IncludeProcuration);
            }

            // These three updates form the step handed to the express activity as
            // afterImportActivity.
            var updateCertsActivity = GetUpdateCertificatesActivity(UpdateMode.Update);
            var updatePostServerActivity = GetUpdatePostServerActivity(UpdateMode.Update);
            // Unlike GetUpdateTaxDepartmentsActivity, this update is limited to an array
            // containing only the current connection.
            var updateOrganizationsActivity = new LANBEREL.Tax.LogicLayer.Activities.Update.UpdateTaxDepartmentsActivity(
                UpdateMode.Update,
                _settings,
                _dalFacade,
                _uowService,
                _wcfFactory,
                _uowInfrastructureService,
                _infrastructureDalFacade.Repositories.UpdateLockRepository,
                new[] { connection });
            var afterImportActivity = new CompoundActivity(updateCertsActivity, updatePostServerActivity, updateOrganizationsActivity);

            // Signing is deferred: the express activity calls this with the subset of documents
            // still to sign and gets a new SignDocumentsActivity for that subset.
            Func<IEnumerable<IDocumentWithSign>, IActivity> signActivityFunc = toSign =>
                  new SignDocumentsActivity(toSign, _transportFacade, connection, SearchCertificateFunc);

            // The document array is built now from the reloaded entities; if the list elements are
            // replaced later, this activity still holds the documents captured here.
            var cryptoActivity = new CryptDocumentsActivity(connection, documentsWithSign.Select(t => t.Document).ToArray(), _transportFacade, _logger);

            // A separate certificate update instance from the one in afterImportActivity; the mail
            // send activity gets its own.
            var updateActivity = GetUpdateCertificatesActivity(UpdateMode.Update);
            var mailSendActivity = new MailSendActivity(connection, _dalFacade, _logger, _uowService, _mailExchangeLockService, _settings, _mailClientFactory, _registerSessionService, _reportingStatisctic, _appState, _eventAggregator, updateActivity);
            // Like the encryption step, the mail send takes its own array snapshot of the reloaded
            // documents.
            mailSendActivity.SetDocumentsToSend(documentsWithSign.Select(t => t.Document).ToArray());

            // The report sync is built on demand; the express activity supplies the halt check,
            // and the sync receives it as its cancel condition.
            Func<Func<bool>, IActivity> reportActivityFunc = getIsHalted => new ReportingSendSyncForConnectionActivity(_syncService, connection, getIsHalted, _syncLockRepository);
            // The paid-packages check is requested from the infrastructure activities for the
            // connection's company, which came in with the reloaded connection.
            var checkExistPaidPackagesActivity = _infrastructureActivities.GetCheckExistPaidPackagesActivity(connection.Company);
            // ExpressExchangeActivity combines signing, encryption, mail sending, the confirmation
            // callback, the update step, the paid-packages check and the report sync; the order in
            // which they run is decided inside that activity.
            var expressSendActivity = new ExpressExchangeActivity(
                _uowService,
                signActivityFunc,
                cryptoActivity,
                mailSendActivity,
                documentsWithSign,
                _eventAggregator,
                connection, reportActivityFunc,
                showConfirmFunc,
                afterImportActivity,
                checkExistPaidPackagesActivity,
                _sendDocumentsBuilderFactory);

            return expressSendActivity;
        }

        /// <summary>
        /// Unlike the express path, neither the document nor the connection is reloaded here; they
        /// are used exactly as the caller passes them.
        /// </summary>
        public IActivity GetSendDocumentActivity(IDocument doc, IConnection connection)
        {
            // Only certificates are refreshed for this send, not post server data.
            var updateCertsActivity = GetUpdateCertificatesActivity(UpdateMode.Update);
            // This sends exactly one document. Certificates are refreshed in update mode as part
            // of the send.
            var sendSendActivity = new MailSendActivity(connection, _dalFacade, _logger,
                _uowService, _mailExchangeLockService, _settings, _mailClientFactory, _registerSessionService,
                _reportingStatisctic, _appState, _eventAggregator, updateCertsActivity);
            sendSendActivity.SetDocumentsToSend(new[] { doc });

            return sendSendActivity;
        }

        /// <summary>
        /// The certificate and post server updates are combined into one step and given to the
        /// background mail activity.
        /// </summary>
        public virtual IActivity GetMailBackgroundActivity(CompositePresentationEvent<IConnection> mailCompleteEvent)
        {
            var updateCertsActivity = GetUpdateCertificatesActivity(UpdateMode.Update);
            var updatePostActivity = GetUpdatePostServerActivity(UpdateMode.Update);

            // Both update activities are new instances made for this call, not shared with any
            // other activity.
            var compoundActivity = new CompoundActivity(updateCertsActivity, updatePostActivity);
            // _settings is passed twice, filling two separate constructor parameters of the
            // background mail activity.
            return new MailBackgroundActivity(_dalFacade, _transportFacade, _logger, _uowService, _mailExchangeLockService, _settings,
                mailCompleteEvent, _settings, _eventAggregator, _mailClientFactory, _registerSessionService,
                _reportingStatisctic, _notifierFactory, _appState, compoundActivity);
        }

        /// <summary>
        /// Mail send-all for a company, with the same certificate and post server refresh step as
        /// the background mail activity.
        /// </summary>
        public virtual IMailSendForCompanyActivity GetMailSendAllActivity()
        {
            var updateCertsActivity = GetUpdateCertificatesActivity(UpdateMode.Update);
            var updatePostActivity = GetUpdatePostServerActivity(UpdateMode.Update);

            var compoundActivity = new CompoundActivity(updateCertsActivity, updatePostActivity);

            return new MailSendAllActivity(_dalFacade, _logger, _uowService, _mailExchangeLockService, _settings, _eventAggregator, _mailClientFactory,
             _registerSessionService, _reportingStatisctic, _appState, compoundActivity);
        }

        /// <summary>
        /// Processes received mail for a company; it needs no update step and no mail client
        /// factory, only the transport facade and mail lock.
        /// </summary>
        public virtual IForCompanyActivity GetMailProcessAllActivity()
        {
            return new MailProcessAllActivity(_transportFacade, _mailExchangeLockService, _uowService, _dalFacade,
                _reportingStatisctic, _eventAggregator, _appState, _logger);
        }

        /// <summary>
        /// Receive-all with its own refresh step, placed between the registration session service
        /// and the statistic repository.
        /// </summary>
        public virtual IMailReceiveForCompanyActivity GetMailReceiveAllActivity()
        {
            var updateCertsActivity = GetUpdateCertificatesActivity(UpdateMode.Update);
            var updatePostActivity = GetUpdatePostServerActivity(UpdateMode.Update);

            var compositeActivity = new CompoundActivity(updateCertsActivity, updatePostActivity);
            return new MailReceiveAllActivity(_dalFacade, _logger, _uowService, _mailExchangeLockService, _settings,
                _eventAggregator, _mailClientFactory, _registerSessionService, compositeActivity, _reportingStatisctic);
        }

        /// <summary>
        /// Per-company activity built only from the DAL facade and unit of work.
        /// </summary>
        public virtual IForCompanyActivity GetNameMemberActivity()
        {
            return new NameMemberActivity(_dalFacade, _uowService);
        }

        /// <summary>
        /// Processes a given set of messages for one connection, without fetching mail from the
        /// server first.
        /// </summary>
        public virtual IActivity GetMailProcessDirectlyActivity(IConnection connection, IEnumerable<IMessage> messagesToProcess)
        {
            return new MailProcessDirectlyActivity(_uowService, _transportFacade, _dalFacade,
                _mailExchangeLockService, connection, messagesToProcess, _reportingStatisctic, _eventAggregator, _appState, _logger);
        }

        /// <summary>
        /// Загрузка шаблонов
        /// </summary>
        /// <param name="mode">Режим обновления</param>
        /// <param name="templatesDir">Путь к каталогу где будут храниться шаблоны</param>
        /// <param name="cacheFile">Кэш обновления шаблонов</param>
        public virtual IUpdateActivity GetUpdateTemplatesActivity(UpdateMode mode, string templatesDir, string cacheFile)
        {
            // Template updates use the same update lock repository as every other update activity
            // built here, alongside both the infrastructure and tax units of work.
            return new UpdateTemplatesActivity(mode, templatesDir, cacheFile, _wcfFactory, _settings, _uowInfrastructureService,
                _infrastructureDalFacade.Repositories.UpdateLockRepository, _uowService, _dalFacade);
        }

        /// <summary>
        /// Virtual factory for certificate updates; every send, receive and import chain in this
        /// set obtains its certificate update through this method.
        /// </summary>
        public virtual IUpdateActivity GetUpdateCertificatesActivity(UpdateMode mode)
        {
            return new UpdateCertificatesActivity(mode, _settings, _uowService, _dalFacade,
                _wcfFactory, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository);
        }

        /// <summary>
        /// Besides the usual update services, the post server update receives the application
        /// settings and the certificate installer.
        /// </summary>
        public virtual IUpdateActivity GetUpdatePostServerActivity(UpdateMode mode)
        {
            return new UpdatePostServerActivity(mode, _settings, _uowService, _dalFacade, _wcfFactory,
                _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, _appSettings, _certificateInstaller);
        }

        /// <summary>
        /// Tax department update with no connection list, unlike the one built inside
        /// GetExpressSendActivity.
        /// </summary>
        public virtual IUpdateActivity GetUpdateTaxDepartmentsActivity(UpdateMode mode)
        {
            return new LANBEREL.Tax.LogicLayer.Activities.Update.UpdateTaxDepartmentsActivity(
                mode,
                _settings,
                _dalFacade,
                _uowService,
                _wcfFactory,
                _uowInfrastructureService,
                _infrastructureDalFacade.Repositories.UpdateLockRepository);
        }

        /// <summary>
        /// Update of tax authority codes; it writes through the serializable dictionary service and
        /// the dictionary repository rather than the tax DAL.
        /// </summary>
        public IUpdateActivity GetUpdateSonoActivity(UpdateMode mode)
        {
            return new UpdateSonoActivity(mode, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository,
                _dictionaryService, _wcfFactory, _dicRep);
        }

        /// <summary>
        /// Builds a maintenance activity from the application settings and the tax data store.
        /// </summary>
        public IActivity GetMoveTransfersContentToFilesActivity()
        {
            return new MoveTransfersContentToFilesActivity(_appSettings, _uowService, _dalFacade);
        }

        /// <summary>
        /// The only activity here that gets both tax and infrastructure DAL facades together with
        /// their units of work.
        /// </summary>
        public IActivity GetSetCanCustomSignActivity()
        {
            return new SetCanCustomSignActivity(_uowService, _dalFacade, _infrastructureDalFacade, _uowInfrastructureService);
        }

        /// <summary>
        /// Rename activity built from application settings, the search service and the dictionary
        /// service.
        /// </summary>
        public IActivity GetTaxRenameActivity()
        {
            return new TaxRenameRequestActivity(_appSettings, _uowService, _dalFacade, _searchService, _dictionaryService);
        }

        /// <summary>
        /// Built from the tax unit of work and DAL facade only; paired with the recovery activity
        /// below.
        /// </summary>
        public IActivity GetUpdateDocumentToComplaintActivity()
        {
            return new UpdateDocumentToComplaintActivity(_uowService, _dalFacade);
        }

        /// <summary>
        /// Built from the same two services as the complaint update above.
        /// </summary>
        public IActivity GetRecoveryComplaintToDocumentActivity()
        {
            return new RecoveryComplaintToDocumentActivity(_uowService, _dalFacade);
        }

        /// <summary>
        /// Another activity built only from the tax unit of work and DAL facade.
        /// </summary>
        public IActivity GetFillKndForRequirementAttachsActivity()
        {
            return new FillKndForRequirementAttachsActivity(_uowService, _dalFacade);
        }

        /// <summary>
        /// Removes several documents; isDirty is forwarded unchanged to the activity.
        /// </summary>
        public virtual IActivity GetRemoveDocumentsActivity(IEnumerable<IDocument> docsToRemove, IConnection connection, bool isDirty)
        {
            return new RemoveDocumentsActivity(docsToRemove, _dalFacade, _uowService, _reportingStatisctic,
                _userHistoryService, connection, isDirty);
        }

        /// <summary>
        /// Single-document overload that hands one document to the same RemoveDocumentsActivity
        /// type.
        /// </summary>
        public virtual IActivity GetRemoveDocumentsActivity(IDocument docToRemove, IConnection connection, bool isDirty)
        {
            return new RemoveDocumentsActivity(docToRemove, _dalFacade, _uowService, _reportingStatisctic, _userHistoryService, connection, isDirty);
        }
        /// <summary>
        /// Unloads a document package to the given directory using the transport facade.
        /// </summary>
        public virtual IActivity GetUnloadPackageForBankActivity(IDocument document, string dir)
        {
            return new UnloadPackageForBankActivity(document, _dalFacade, _uowService, _transportFacade, dir);
        }
        /// <summary>
        /// Every filter argument is forwarded unchanged; the DAL, exporter, schemas facade, print
        /// facade, catalog factory and file service are added from this set.
        /// </summary>
        public virtual IActivity GetUnloadDocumentsActivity(IConnection connection, IEnumerable<ITaxRoute> routes, DateTime? start,
            DateTime? end, List<DocumentContentType> docType, bool needMain, string knd, string dir, bool isXml)
        {
            return new UnloadDocumentsActivity(connection, routes, start, end, docType, needMain, knd, _dalFacade, _uowService,
                _taxDocumentExporter, dir, isXml, _schemasFacade,
                _printFacade, _paramsCatalogFactory, _fileService);
        }

        /// <summary>
        /// Takes the same services as document removal but without an isDirty flag.
        /// </summary>
        public virtual IActivity GetRemoveExchangeActivity(IDocument docToRemove, IConnection connection)
        {
            return new RemoveExchangeActivity(docToRemove, _dalFacade, _uowService, _reportingStatisctic,
                _userHistoryService, connection);
        }

        /// <summary>
        /// saveAfterCopy defaults to false, so a caller that omits it gets a copy activity that
        /// does not save after copying.
        /// </summary>
        public virtual ICopyDocumentsActivity GetCopyDocumentsActivity(IDocument document, IConnection connection, bool saveAfterCopy = false)
        {
            return new CopyDocumentsActivity(document, _dalFacade, _uowService, _reportingStatisctic, connection, _reportingDataManageService,
                _documentCopyBuilder, _windowsIdentifyService, _userHistoryService, saveAfterCopy);
        }

        /// <summary>
        /// The last constructor argument is passed as null.
        /// </summary>
        public IDocumentCheckActivity GetDocumentCheckActivity(IDocument document)
        {
            return new CheckDocumentActivity(document, _talmetraService, _cameralService, _uowService,
                _dalFacade, _eventAggregator, _schemasFacade, _docStatusService, _viewFactory, _documentInfoFactory, _appSettings, null);
        }

        /// <summary>
        /// Connection import uses the settings, WCF factory, dispatcher and region manager; none of
        /// the DAL services are involved.
        /// </summary>
        public ITaxConnectionImportActivity GetConnectionImportActivity()
        {
            return new TaxConnectionImportActivity(_settings, _wcfFactory, _dispatcherService, _regionManager);
        }

        /// <summary>
        /// Imports an NDS part from a file into an existing document; the callback, name controller
        /// and catalog come from the caller.
        /// </summary>
        public virtual IActivity GetImportNdsPartActivity(string filePath, IDocument document,
            IFormInfo info, Action<IDocument> actionAfterImport, INameController nameController, IParamsCatalog<object> catalog)
        {
            return new ImportNdsPartActivity(filePath, document, info, actionAfterImport, _settings, _dalFacade,
                nameController, _varRes, catalog);
        }

        /// <summary>
        /// Collects reporting data using the reporting data manage service shared with imports and
        /// copying.
        /// </summary>
        public virtual IActivity GetCollectReportingDataActivity()
        {
            return new CollectReportingDataActivity(_dalFacade, _uowService, _settings, _reportingDataManageService);
        }

        /// <summary>
        /// Migration activity built from the logger, settings, DAL, unit of work and statistic
        /// repository.
        /// </summary>
        public virtual IExternalMigrationActivity GetExternalMigrationActivity()
        {
            return new TaxExternalMigrationActivity(_logger, _appSettings, _dalFacade, _uowService, _reportingStatisctic);
        }
        /// <summary>
        /// Removes company data through the DAL facade and unit of work, with logging.
        /// </summary>
        public virtual IForCompanyActivity GetRemoveCompanyDataActivity()
        {
            return new RemoveCompanyDataActivity(_dalFacade, _uowService, _logger);
        }

        /// <summary>
        /// Shares the schemas facade, status service and info factory with the check activity, but
        /// has no cameral or talmetra services.
        /// </summary>
        public IDocumentViewActivity GetDocumentViewActivity(IDocument document)
        {
            return new ViewDocumentActivity(document, _dalFacade, _uowService, _eventAggregator, _schemasFacade, _docStatusService, _documentInfoFactory);
        }

        /// <summary>
        /// Answer upload gets only the uploader factory from this set; documents, date and file
        /// name come from the caller.
        /// </summary>
        public IActivity GetUploadGniAnswersActivity(IEnumerable<IDocument> answersDocuemnts, DateTime? dateQuery, string resultFileName)
        {
            return new UploadGniAnswersActivity(answersDocuemnts, _uploaderFactory, dateQuery, resultFileName);
        }

        #region Protected

        /// <summary>
        /// A new default lookup delegate is created on every read whenever no delegate was
        /// injected; the activities receive whichever delegate is current at construction.
        /// </summary>
        protected Func<string, string, X509Certificate2> SearchCertificateFunc
        {
            get
            {
                // Without an injected search function, the certificate is looked up by thumbprint
                // and role in the "My" store. Taking element [0] means an empty search result
                // throws instead of returning null.
                return _searchCertificate ?? ((thumprint, role) => new TORDALOR.Tax.RepositoryXml.CertificateSearch().Add("My", thumprint, role).Certificates()[0]);
            }
        }

        /// <summary>
        /// Shows a modal folder picker titled with the export save dialog text and returns its
        /// result together with the selected path.
        /// </summary>
        protected TORDALOR.Utility.Misc.Tuple<System.Windows.Forms.DialogResult, string> ExecuteFolderDialog()
        {
            var fbd = new System.Windows.Forms.FolderBrowserDialog();
            fbd.Description = Text.ExportSaveDialogTitle;
            // Blocks until the user closes the dialog.
            var dialogResult = fbd.ShowDialog();
            // The path is read whatever the result was, so callers must check the DialogResult
            // before trusting the path.
            string selectedPath = fbd.SelectedPath;
            return new TORDALOR.Utility.Misc.Tuple<System.Windows.Forms.DialogResult, string>(dialogResult, selectedPath);
        }

        /// <summary>
        /// Shows a modal save-file dialog with fileName prefilled as the suggested name.
        /// </summary>
        protected TORDALOR.Utility.Misc.Tuple<System.Windows.Forms.DialogResult, string> ExecuteFileDialog(string fileName)
        {
            var fbd = new System.Windows.Forms.SaveFileDialog();
            fbd.Title = Text.ExportSaveDialogTitle;
            fbd.FileName = fileName;
            // Blocks until the user confirms or cancels.
            var dialogResult = fbd.ShowDialog();
            // The returned name is whatever the dialog holds on close; after a cancel it may still
            // be the prefilled name, so the DialogResult decides whether it is used.
            string selectedFileName = fbd.FileName;
            return new TORDALOR.Utility.Misc.Tuple<System.Windows.Forms.DialogResult, string>(dialogResult, selectedFileName);
        }
        #endregion
    }
}
