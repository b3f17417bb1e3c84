/*
 * Acts as a factory that turns the services received through the constructor into activity
 * objects, ready to run, for synchronization, mail exchange, document sending, checking,
 * importing, copying, removal, updates and sick-leave sheet handling. Every dependency is injected
 * once and kept in a read-only field, and each getter builds a new activity on every call, passing
 * it only the shared services it needs. Several getters build on others: the send,
 * mail-background, import and sheet-sending paths call sibling getters or pass them as delegates.
 * Overriding a virtual getter in a subclass therefore also changes the composed activities that go
 * through it. Nothing is executed here; callers receive the activity object and decide when to run
 * it.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Pribevio.FormInfrastructure.TALMETRA;
using GostCryptography.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Utility.SOAP;
using LANBEREL.DictionaryRepository;
using LANBEREL.Pribevio.ControlRelationships.Services;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.LogicLayer.DocumentExchanges;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Entities.Document;
using LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem;
using LANBEREL.Pribevio.LogicLayer.Factories;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Synchronization;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.Pribevio.LogicLayer.Validators;
using LANBEREL.Pribevio.Module.Factories;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pribevio.Module.Activities
{
    /// <summary>
    /// Реализует набор действий для Фсс.
    /// </summary>
    public class PribevioActivitiesSet : IPribevioActivitiesSet
    {
        #region Поля и свойства, только для чтения

        /// <summary>
        /// Event aggregator shared by the mail exchange, mail check, document view, document check
        /// and represented-update activities.
        /// </summary>
        protected readonly IEventAggregator _eventAggregator;

        /// <summary>
        ///     Фасад для доступа к хранимому слою
        /// </summary>
        protected readonly IPribevioDalFacade _dalFacade;

        /// <summary>
        /// Pribevio unit-of-work service; most getters pass it together with _dalFacade, so the two
        /// travel as a pair into any activity that reads or saves Pribevio data.
        /// </summary>
        protected readonly IPribevioUoWService _uowService;
        protected readonly IDocumentExchangesFactory _exchangeFactory;
        protected readonly ICryptAndSignService _cryptSignService;
        protected readonly IExchangeMimeService _mimeService;
        protected readonly IExchangeStatusService _statusService;
        /// <summary>
        /// Mail client set shared by the mail check, mail exchange and express send activities.
        /// </summary>
        protected readonly IMailClientSet _mailClients;
        protected readonly IPribevioSettingsService _settings;
        protected readonly IPribevioTalmetraService _checkService;
        protected readonly IMessageProcessingService _processingService;
        protected readonly IRegisterSessionService _registerSessionService;
        protected readonly IUpdateClientFactory _updateClientFactory;
        /// <summary>
        /// Logger handed to the mail, migration, removal, SOAP message and sick-leave activities;
        /// the activities built here keep no log of their own.
        /// </summary>
        protected readonly ILoggerFacade _logger;
        protected readonly IPribevioReportingStatisticRepository _reportingStatistic;
        protected readonly INotifyIconBuilderFactory _notifierFactory;
        protected readonly IInfrastructureActivitiesSet _infrastructureActivities;
        protected readonly IValidationControler _validationControler;
        protected readonly IPribevioSyncService _syncService;
        protected readonly ISyncLockRepository _syncLockRepository;
        protected readonly IWcfFactory _wcfFactory;
        protected readonly IPrintPribevioService _printPribevioService;
        /// <summary>
        /// Infrastructure-level unit of work, separate from _uowService. The two update activities
        /// receive both because they use the infrastructure update lock repository as well as
        /// Pribevio data.
        /// </summary>
        protected readonly IInfrastructureUoWService _uowInfrastructureService;
        protected readonly IInfrastructureDalFacade _infrastructureDalFacade;
        protected readonly ICorrectorFactory _correctorFactory;
        protected readonly IFormSchemasFacade _schemasFacade;
        protected readonly IGostCryptoService _gostCryptoService;
        protected readonly ISOAPWebRequestService _soapRequestService;
        protected readonly ISOAPFactory _soapFactory;
        protected readonly IVariableResources _variableResources;
        protected readonly IWindowsIdentifyService _windowsIdentifyService;
        protected readonly IFileService _fileService;
        protected readonly IPribevioViewFactory _viewFactory;
        /// <summary>
        /// Application settings, used here only by the document check activity.
        /// </summary>
        protected readonly IApplicationSettingsService _appSetiings;
        protected readonly IControlRelationsService _controlRelationsService;
        protected readonly IDispatcherService _dispatcherService;
        /// <summary>
        /// This field and three others below are private rather than protected, so a derived class
        /// cannot hand them to activities of its own; they reach activities only through the
        /// getters in this class.
        /// </summary>
        private readonly IDocumentSummaryService _documentSummaryService;
        private readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
        protected readonly ICryptStrategyFactory _cryptStrategyFactory;
        protected readonly IUserHistoryService _userHistoryService;
        /// <summary>
        /// A factory rather than a dictionary instance. It is invoked each time a worker-binding or
        /// sheet worker-import activity is built, so each activity gets whatever the factory
        /// returns at that moment instead of one object captured in the constructor.
        /// </summary>
        protected readonly Func<IWorkersDictionary> _workersDictionary;
        protected readonly ISerializableDictionaryService _dicService;
        /// <summary>
        /// Its ShowWorkersToUpdate method is wrapped in lambdas that are handed to the
        /// worker-binding activities, so each activity decides whether and when the worker
        /// selection is shown.
        /// </summary>
        protected readonly IChooseWorkersToUpdateService _chooseWorkersToUpdateService;
        private readonly IDisabiltySheetService _disabiltySheetService;
        protected readonly IDisabiltySheetInfoFactory _disabiltySheetInfoFactory;
        protected readonly IDisabiltySheetExportFactory _disabiltySheetExportFactory;
        private readonly IProactiveService _proactiveService;
        #endregion

        #region Конструкторы

        /// <summary>
        /// Receives every service that any activity built by this class needs; the order of
        /// parameters matters only to the container or caller that constructs the set.
        /// </summary>
        public PribevioActivitiesSet (
            IEventAggregator eventAggregator,
            IPribevioDalFacade dalFacade,
            IPribevioUoWService uowService,
            IDocumentExchangesFactory exchangeFactory,
            ICryptAndSignService cryptSignService,
            IExchangeMimeService mimeService,
            IExchangeStatusService statusService,
            IMailClientSet mailClients,
            IPribevioSettingsService settings,
            IPribevioTalmetraService checkService,
            IMessageProcessingService processingService,
            IRegisterSessionService registerSessionService,
            IUpdateClientFactory updateClientFactory,
            ILoggerFacade logger,
            IPribevioReportingStatisticRepository reportingStatistic,
            INotifyIconBuilderFactory notifierFactory,
            IInfrastructureActivitiesSet infrastructureActivities,
            IValidationControler validationControler,
            IPribevioSyncService syncService,
            ISyncLockRepository syncLockRepository,
            IWcfFactory wcfFactory,
            IPrintPribevioService printPribevioService,
            IInfrastructureUoWService uowInfrastructureService,
            IInfrastructureDalFacade infrastructureDalFacade,
            ICorrectorFactory correctorFactory,
            IFormSchemasFacade schemasFacade,
            IGostCryptoService gostCryptoService,
            ISOAPWebRequestService soapRequestService,
            ISOAPFactory soapFactory,
            IVariableResources variableResources,
            IWindowsIdentifyService windowsIdentifyService,
            IFileService fileService,
            IPribevioViewFactory viewFactory,
            IApplicationSettingsService appSetiings,
            IControlRelationsService controlRelationsService,
            IDispatcherService dispatcherService,
            IDocumentSummaryService documentSummaryService,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
            ICryptStrategyFactory cryptStrategyFactory,
            IUserHistoryService userHistoryService,
            Func<IWorkersDictionary> workersDictionary,
            ISerializableDictionaryService dicService,
            IChooseWorkersToUpdateService chooseWorkersToUpdateService,
            IDisabiltySheetService disabiltySheetService,
            IDisabiltySheetInfoFactory disabiltySheetInfoFactory,
            IDisabiltySheetExportFactory disabiltySheetExportFactory,
            IProactiveService proactiveService)
        {
            // Each argument is stored unchanged and none is checked for null here, so a missing
            // dependency is not rejected by this constructor.
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _exchangeFactory = exchangeFactory;
            _cryptSignService = cryptSignService;
            _mimeService = mimeService;
            _statusService = statusService;
            _mailClients = mailClients;
            _settings = settings;
            _checkService = checkService;
            _processingService = processingService;
            _registerSessionService = registerSessionService;
            _updateClientFactory = updateClientFactory;
            _logger = logger;
            _reportingStatistic = reportingStatistic;
            _notifierFactory = notifierFactory;
            _infrastructureActivities = infrastructureActivities;
            _validationControler = validationControler;
            _syncService = syncService;
            _syncLockRepository = syncLockRepository;
            _wcfFactory = wcfFactory;
            _printPribevioService = printPribevioService;
            _uowInfrastructureService = uowInfrastructureService;
            _infrastructureDalFacade = infrastructureDalFacade;
            _correctorFactory = correctorFactory;
            _schemasFacade = schemasFacade;
            _gostCryptoService = gostCryptoService;
            _soapRequestService = soapRequestService;
            _soapFactory = soapFactory;
            _variableResources = variableResources;
            _windowsIdentifyService = windowsIdentifyService;
            _fileService = fileService;
            _appSetiings = appSetiings;
            _controlRelationsService = controlRelationsService;
            _viewFactory = viewFactory;
            _dispatcherService = dispatcherService;
            _documentSummaryService = documentSummaryService;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _cryptStrategyFactory = cryptStrategyFactory;
            _userHistoryService = userHistoryService;
            _workersDictionary = workersDictionary;
            _dicService = dicService;
            _chooseWorkersToUpdateService = chooseWorkersToUpdateService;
            _disabiltySheetService = disabiltySheetService;
            _disabiltySheetInfoFactory = disabiltySheetInfoFactory;
            _disabiltySheetExportFactory = disabiltySheetExportFactory;
            _proactiveService = proactiveService;
        } 

        #endregion

        #region Реализация IPribevioActivitiesSet

        /// <summary>
        ///     Возвращает действие по синхронизации минирегистров.
        /// </summary>
        /// <param name="connection">
        ///     Рабочее место для синхронизации.
        /// </param>
        /// <returns>
        ///     Действие по синхронизации минирегистров.
        /// </returns>
        public virtual IActivity GetReportingReceiveSendSyncActivity(
            IConnection connection)
        {
            // Builds a sync activity bound to the given connection; the shared sync lock
            // repository is passed in as well, so separate sync activities use the same lock
            // store.
            return new ReportingSendReceiveSyncActivity(
                _syncService, connection, _syncLockRepository);
        }
        /// <summary>
        ///     Возвращает действие обновления минирегистров.
        /// </summary>
        /// <returns>
        ///     Действие обновления минирегистров.
        /// </returns>
        /// <remarks>
        ///     Добавлен метод синхронизации минирегистров согласно его интерфейсу для предотвращения конфликтов при
        ///     вызове метода во время одновременной синхронизации.
        /// </remarks>
        public IForCompanyActivity GetReportingReceiveSyncActivity()
        {
            // Takes no connection, unlike the connection-bound sync getters, and is not virtual,
            // so a subclass cannot replace it; it shares its four dependencies with the send
            // counterpart below.
            return new ReportingReceiveSyncActivity(_syncService, _dalFacade, _uowService, _syncLockRepository);
        }
        /// <summary>
        ///    Возвращает действие отправки минирегистров.
        /// </summary>
        /// <returns>
        ///     Действие отправки минирегистров.
        /// </returns>
        public IForCompanyActivity GetReportingSendSyncActivity()
        {
            // Uses exactly the same dependencies as the receive sync activity above; only the
            // activity type differs.
            return new ReportingSendSyncActivity(_syncService, _dalFacade, _uowService, _syncLockRepository);
        }
        /// <summary>
        ///     Возвращает действие для фоновой проверки почты и синхронизации связки рабочее место-отчетный период.
        /// </summary>
        /// <returns>
        ///     Действие для фоновой проверки почты и синхронизации связки рабочее место-отчетный период.
        /// </returns>
        public IActivity GetBackgroundSyncAndMailActivity()
        {
            // Passes this whole set to the background activity, so it can build the other
            // activities it needs through these getters, including any virtual overrides of a
            // subclass.
            return new BackgroundSyncAndMailActivity(this, _settings);
        }
        /// <summary>
        /// Возвращает действие синхронизации параметров компании. 
        /// </summary>
        /// <param name="connection">
        /// Рабочее место для синхронизации.
        /// </param>
        /// <returns>
        /// Действие синхронизации параметров компании.
        /// </returns>
        public virtual IActivity GetCompanyParametersSyncActivity(
            IConnection connection)
        {
            // Like the reporting sync getter, binds the new activity to the given connection and
            // the shared sync lock repository.
            return new CompanyParametersSyncActivity(
                    _syncService, connection, _syncLockRepository);            
        }

        /// <summary>
        /// Chooses the sending route by document type: some types go out as SOAP messages and the
        /// rest through the express mail route. The choice is made on every call from doc.Type.
        /// </summary>
        public virtual IDocumentSendActivity GetSendActivity ( IDocument doc, IConnection connection )
        {
            // The worker-binding activity is built before the switch and covers only this single
            // document. It gets the company of the connection and a workers dictionary taken from
            // the factory at this moment.
            var bindDocumentt = new BindDocumentToWorkersActivity(
                connection.Company, new List<IDocument> { doc },
                _workersDictionary(),
                _uowService, _dalFacade, _dicService,
                items => _chooseWorkersToUpdateService.ShowWorkersToUpdate(items));
            // Example: a document of type BirthReport2012 goes to SendMessageActivity;
            // InformationForSocialAssistance490 goes to SendApproveSocialAssistActivity; any type
            // not listed leaves the switch and goes to ExpressSendActivity.
            switch (doc.Type)
            {
                case DocumentType.FormOfVoucherForPregnancyAndChildbirth:
                case DocumentType.DivorceReport2012:
                case DocumentType.FormOfVoucherForSettlingForTravel:
                case DocumentType.BirthReport2012:
                    // The four listed types share one message-sending activity, which also
                    // receives the worker-binding activity; its last argument is passed as null.
                    return new SendMessageActivity(connection, doc, _gostCryptoService,
                        _soapRequestService, _soapFactory, _settings, _dalFacade, _uowService, _logger, _cryptStrategyFactory,
                        _updateClientFactory, _variableResources, _exchangeFactory,
                        bindDocumentt, null);
                case DocumentType.InformationForSocialAssistance490:
                    // The social-assistance route receives no worker-binding activity, and its
                    // last argument is null.
                    return new SendApproveSocialAssistActivity(connection, doc, _gostCryptoService,
                        _soapRequestService, _soapFactory, _settings, _dalFacade, _uowService, _logger, _cryptStrategyFactory,
                        _updateClientFactory, _variableResources, null);
            }
            // The express route gets its own post-server update activity in Update mode, built
            // through the virtual getter, so a subclass override of that getter applies here as
            // well.
            var updateActivity = GetUpdatePostServerActivity(UpdateMode.Update);
            // Rather than one sync activity, a factory is passed on: whoever calls it supplies the
            // halt check, and each call builds a new send sync activity bound to this connection
            // and the shared lock repository.
            Func<Func<bool>, IActivity> synFactory = (getIsHalted) => new ReportingSendSyncForConnectionActivity(
                _syncService, 
                connection,
                getIsHalted, _syncLockRepository);
            // Builds the paid-packages check for the company of this connection through the
            // infrastructure activity set.
            var checkPackagesActivity = _infrastructureActivities.GetCheckExistPaidPackagesActivity(connection.Company);
            
            // Puts together the express send activity from the update, sync factory, package check
            // and worker-binding pieces built above, plus the shared exchange, crypto, mail and
            // statistics services.
            return new ExpressSendActivity(doc, _dalFacade, _uowService, _exchangeFactory,
                _cryptSignService, _mimeService, _statusService, _mailClients, _settings, _registerSessionService, _logger,
                _reportingStatistic, synFactory, updateActivity, _correctorFactory, checkPackagesActivity, _checkNeedRereleaseCertificate,
                _userHistoryService, _updateClientFactory, bindDocumentt);
        }

        /// <summary>
        /// The caller supplies chooseConnectionFunc, which picks one connection out of several, so
        /// the import activity can ask for a connection when it needs one.
        /// </summary>
        public ICanDocImportActivity<string> GetCanDocImportActivity(
            Func<IEnumerable<IConnection>, IConnection> chooseConnectionFunc)
        {
            // The check, remove, send and view getters are passed as method-group delegates.
            // Because they are virtual, the delegates bind to any subclass override, and the
            // import activity builds its per-document activities through this set.
            return new CanDocImportActivity(_dalFacade, _uowService, _reportingStatistic,
                _validationControler, _schemasFacade, _windowsIdentifyService,
                _fileService, _userHistoryService, _correctorFactory,
                GetCheckActivity,
                GetRemoveActivity,
                GetSendActivity,
                GetViewActivity,
                chooseConnectionFunc);
        }

        public virtual IActivity GetMailBackgroundActivity()
        {
            // Combines a background-flagged mail exchange activity (isBackground true) with a
            // mail-check activity, both built through the virtual getters below.
            return new MailBackgroundActivity(_logger, _settings, 
                GetMailReceiveAndSendActivity(true), GetCheckMailActivity());
        }

        public virtual IActivity GetCheckMailActivity()
        {
            // Mail check gets the mail clients, data access and the notify icon builder factory,
            // but no settings or logger.
            return new CheckMailActivity(_mailClients, _dalFacade, 
                _uowService, _eventAggregator, _notifierFactory);
        }

        public virtual IActivity GetProcessItemActivity(IProcessingQueueItem item)
        {
            // Wraps one processing queue item; each queue item needs its own activity instance.
            return new ProcessItemActivity(item, _processingService, _uowService, _dalFacade, _userHistoryService);
        }

        public virtual IForCompanyActivity GetMailReceiveAndSendActivity(
            bool isBackground = false)
        {
            var updateActivity = GetUpdatePostServerActivity(UpdateMode.Update);
            // A new post-server update activity in Update mode is built for every mail exchange
            // activity. The isBackground flag is passed on unchanged, false by default and true
            // when built for the background mail path.
            return new MailReceiveAndSendActivity(_logger, 
                _dalFacade, _uowService, _settings, _eventAggregator, 
                _statusService, _mailClients, _registerSessionService,
                _processingService, isBackground, updateActivity, _reportingStatistic,
                _userHistoryService);
        }

        public virtual IForCompanyActivity GetNameMemberActivity()
        {
            // Builds the name-member activity with only data access and unit of work; the third
            // argument is a fixed false.
            return new NameMemberActivity(_dalFacade, _uowService, false);
        }

        public virtual IDocumentViewActivity GetViewActivity(IDocument doc)
        {
            // View activity for a single document, with the event aggregator and data access.
            return new ViewDocumentActivity(doc, _eventAggregator,
                _dalFacade, _uowService);
        }

        public virtual IActivity GetRemoveActivity(IDocument doc, IConnection connection)
        {
            // The removal activity accepts a sequence, so the single document is wrapped in a
            // one-element array.
            return new RemoveDocumentsActivity(new[] { doc }, _dalFacade, 
                _uowService, _reportingStatistic, connection, _userHistoryService);
        }

        /// <summary>
        /// Возвращает действие проверку для документа
        /// </summary>
        /// <param name="doc">
        /// документ, для которого требуется получить активность
        /// </param>
        /// <returns>
        /// действие, проверяющее документ
        /// </returns>
        public virtual IDocumentCheckActivity GetCheckActivity(IDocument doc, bool useAdvancedErrorReporting)
        {
            // Besides the check service, this activity gets the view factory, application
            // settings, control relations, dispatcher and summary services;
            // useAdvancedErrorReporting is passed on as given.
            return new CheckDocumentActivity(doc, _checkService,  useAdvancedErrorReporting,
                _dalFacade, _uowService, _eventAggregator, _viewFactory, _appSetiings, _controlRelationsService, _dispatcherService, _documentSummaryService);
        }

        public ICopyDocumentsActivity GetCopyDocumentsActivity(IEnumerable<IDocument> documents,
            IConnection connection, bool saveAfterCopy = false)
        {
            // Copies the given documents under the given connection; saveAfterCopy is false unless
            // the caller asks otherwise. Not virtual, so subclasses cannot replace it.
            return new CopyDocumentsActivity(documents, _dalFacade,
                _uowService, _reportingStatistic, connection,
                _windowsIdentifyService, _correctorFactory, _userHistoryService, saveAfterCopy);
        }

        public virtual IUpdateActivity GetUpdatePostServerActivity(UpdateMode mode)
        {
            // Post-server update in the requested mode, using the infrastructure unit of work and
            // the update lock repository from the infrastructure facade together with Pribevio
            // data access.
            return new UpdatePostServerActivity(mode, _settings, _updateClientFactory,
                _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository,
                _uowService, _dalFacade);
        }

        public virtual IUpdateActivity GetUpdatePribevioCertificateActivity(UpdateMode mode)
        {
            // Takes the same arguments as the post-server update above, including the same update
            // lock repository; only the activity type differs.
            return new UpdatePribevioCertificateActivity(mode, _settings, _updateClientFactory,
                _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository,
                _uowService, _dalFacade);
        }

        public IPribevioConnectionImportActivity GetPribevioConnectionImportActivity()
        {
            // Connection import needs only the settings and the WCF factory.
            return new PribevioConnectionImportActivity(_settings, _wcfFactory);
        }

        public virtual IExternalMigrationActivity GetExternalMigrateActivity()
        {
            // External migration gets the logger, settings, data access and reporting statistics.
            return new PribevioExternalMigrationActivity(_logger, _settings, 
                _dalFacade, _uowService, _reportingStatistic);
        }

        public virtual IForCompanyActivity GetRemoveCompanyDataActivity()
        {
            // Company data removal gets data access, unit of work and the logger.
            return new RemoveCompanyDataActivity(_dalFacade, _uowService, _logger);
        }
        public virtual IForCompanyActivity GetUpdateRepresentedActivity()
        {
            // Represented-data update reaches out through the WCF factory and receives the event
            // aggregator as well.
            return new UpdateRepresentedActivity(_wcfFactory, _settings, _uowService, _dalFacade, _logger, _eventAggregator);
        }

        public virtual IActivity GetRequestDisabiltySheetActivity(IConnection connection, string snils, string disabiltySheetNumber)
        {
            // The insured person's number and the sheet number are passed through as given,
            // together with the sick-leave sheet service and the sheet info factory.
            return new RequestDisabiltySheetActivity(connection, snils, disabiltySheetNumber, _dalFacade,
                _uowService, _disabiltySheetService, _disabiltySheetInfoFactory);
        }

        public virtual IForCompanyActivity GetRequestSedoMessagesActivity()
        {
            // Requests incoming messages through the proactive service.
            return new GetSedoMessagesActivity(_dalFacade, _uowService, _logger,_proactiveService);
        }

        public virtual IActivity GetSendConfirmMessageReadActivity(IConnection connection, IDocument document)
        {
            // Builds a read-confirmation SOAP message for the given document and connection with
            // the same crypto and SOAP services as the message-sending route; its last argument is
            // null.
            return new SendConfirmMessageReadActivity(connection, document, _gostCryptoService, _soapRequestService,
                _soapFactory, _settings, _dalFacade, _uowService, _logger, _cryptStrategyFactory,
                _updateClientFactory, _variableResources, null);
        }

        public virtual IActivity GetSendDisabiltySheetsActivity(IEnumerable<IDisabiltySheet> disabiltySheets)
        {
            // First builds a worker-import activity for the same sheets, in the same way as
            // GetDisabiltySheetImportOfWorkersActivity, with a workers dictionary taken from the
            // factory now.
            var command = new DisabiltySheetImportOfWorkersActivity(disabiltySheets, _uowService, _workersDictionary(),
                _disabiltySheetInfoFactory, t => _chooseWorkersToUpdateService.ShowWorkersToUpdate(t));
            // The sending activity receives that worker-import activity as a command, so worker
            // import is tied to sending the same sheets.
            return new SendDisabiltySheetActivity(disabiltySheets, _dalFacade, _uowService,
                _logger, _cryptStrategyFactory, _updateClientFactory, command, _disabiltySheetService);
        }

        public virtual IActivity GetImportDisabiltySheetActivity(string[] filePaths,
            Func<IEnumerable<IConnection>, IConnection> chooseConnectionFunc, Func<string, bool> showConfirmFunc)
        {
            // The file paths and both caller callbacks, for choosing a connection and confirming
            // by message, are passed on unchanged.
            return new ImportDisabiltySheetActivity(_dalFacade, _uowService, _fileService, _logger,
                filePaths, _disabiltySheetService, chooseConnectionFunc, showConfirmFunc);
        }

        public virtual IActivity GetExportDisabiltySheetActivity(IEnumerable<IDisabiltySheet> disabiltySheets, string filePath)
        {
            // Exports the given sheets to filePath using the export factory.
            return new ExportDisabiltySheetActivity(disabiltySheets, filePath, _dalFacade, _uowService, _disabiltySheetExportFactory);
        }

        public IActivity GetDisabiltySheetImportOfWorkersActivity(IEnumerable<IDisabiltySheet> disabiltySheets)
        {
            // Builds the same worker-import activity that sending sheets builds internally, so it
            // can also be run on its own.
            return new DisabiltySheetImportOfWorkersActivity(disabiltySheets, _uowService, _workersDictionary(),
                _disabiltySheetInfoFactory, t => _chooseWorkersToUpdateService.ShowWorkersToUpdate(t));
        }

        public IActivity GetBindRegistryToWorkersActivity(IEnumerable<IDocument> docs, ICompany company)
        {
            // Binds a whole set of documents to workers for the given company, the same way the
            // send route binds a single document to workers.
            return new BindDocumentToWorkersActivity(company, docs,
                _workersDictionary(),
                _uowService, _dalFacade, _dicService,
                items => _chooseWorkersToUpdateService.ShowWorkersToUpdate(items));
        }

        #endregion
    }
}
