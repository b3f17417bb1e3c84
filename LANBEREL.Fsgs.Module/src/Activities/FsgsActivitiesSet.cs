/*
 * Builds the module's activity objects on request from one fixed set of services that the
 * constructor receives and keeps in readonly fields. Apart from the paid-packages check, which
 * comes from the infrastructure activity set, each factory method creates new activity instances
 * and holds no other state. The send factories assemble a whole chain for one connection: a post
 * server update, an update limited to that connection, a delayed sync factory, a paid-packages
 * check and a blocked-department check. The import and background factories receive this set
 * itself, or some of its methods as delegates, so they can request further activities later.
 */
#region Usings

using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using TORDALOR.Utility.Common.Archiving;
using LANBEREL.Fsgs.LogicLayer;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.Synchronization;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Fsgs.Module.Factories;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;

#endregion

namespace LANBEREL.Fsgs.Module.Activities
{
    public class FsgsActivitiesSet : IFsgsActivitiesSet
    {
        /// <summary>
        /// The fields are protected so that subclasses overriding the virtual factory methods can
        /// pass the same services to their own activities. They are assigned only in the
        /// constructor.
        /// </summary>
        protected readonly IEventAggregator _eventAggregator;
        protected readonly IFsgsDalFacade _dalFacade;
        protected readonly IFsgsUoWService _uowService;
        protected readonly IExchangeCreationManager _creationManager;
        protected readonly IPackageService _packageService;
        protected readonly IMimeBuildService _mimeBuildService;
        protected readonly IClientsRepository _clientsRepository;
        protected readonly IExchangeStatusService _statusService;
        protected readonly IFsgsSettingsService _settingsService;
        protected readonly IMailExchangeLockRepository _mailLockService;
        protected readonly IDocumentCheckService _checkService;
        protected readonly IMetaFormRepository _metaFormRepository;
        protected readonly IArchiver _archiver;
        protected readonly IMessageHandleService _messageHandleService;
        protected readonly IRegisterSessionService _registerSessionService;
        protected readonly ILoggerFacade _logger;
        protected readonly IFsgsReportingStatisticRepository _reportingStatistic;
        protected readonly INotifyIconBuilderFactory _notifierFactory;
        /// <summary>
        /// In this class it is used only to build the paid-packages check for the company of a
        /// connection.
        /// </summary>
        protected readonly IInfrastructureActivitiesSet _infrastructureActivities;
        protected readonly IWindowsIdentifyService _windowsIdentifyService;
        protected readonly IFsgsSyncService _syncService;
        protected readonly ISyncLockRepository _syncLockRepository;
        protected readonly IWcfFactory _wcfFactory;
        protected readonly IExchangeStatusDetector _statusDetector;
        protected readonly IRegionManager _regionManager;
        protected readonly IInfrastructureUoWService _uowInfrastructureService;
        /// <summary>
        /// Used here only to reach Repositories.UpdateLockRepository, which is passed to every
        /// update activity built below.
        /// </summary>
        protected readonly IInfrastructureDalFacade _infrastructureDalFacade;
        protected readonly IFileService _fileService;
        protected readonly IFsgsViewFactory _viewFactory;
        protected readonly IDispatcherService _dispatcherService;
        protected readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
        protected readonly IApplicationSettingsService _appSettings;
        protected readonly IUserHistoryService _userHistoryService;


        /// <summary>
        /// Stores each argument in its field and checks none of them for null. A missing service is
        /// therefore not detected when the set is built, only when an activity that needs it is
        /// created or runs.
        /// </summary>
        public FsgsActivitiesSet(IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService,
            IExchangeCreationManager creationManager,
            IEventAggregator eventAggregator,
            IPackageService packageService,
            IMimeBuildService mimeBuildService,
            IClientsRepository clientsRepository,
            IExchangeStatusService statusService,
            IFsgsSettingsService settingsService,
            IMailExchangeLockRepository mailLockService,
            IDocumentCheckService checkService,
            IMetaFormRepository metaFormRepository,
            IArchiver archiver,
            IMessageHandleService messageHandleService,
            IRegisterSessionService registerSessionService,
            ILoggerFacade logger,
            IFsgsReportingStatisticRepository reportingStatistic,
            INotifyIconBuilderFactory notifierFactory,
            IInfrastructureActivitiesSet infrastructureActivities,
            IFsgsSyncService syncService,
            ISyncLockRepository syncLockRepository,
            IWcfFactory wcfFactory,
            IExchangeStatusDetector statusDetector,
            IRegionManager regionManager,
            IInfrastructureUoWService uowInfrastructureService,
            IInfrastructureDalFacade infrastructureDalFacade,
            IWindowsIdentifyService windowsIdentifyService,
            IFileService fileService,
            IFsgsViewFactory viewFactory,
            IDispatcherService dispatcherService,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
            IApplicationSettingsService appSettings,
            IUserHistoryService userHistoryService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _creationManager = creationManager;
            _packageService = packageService;
            _mimeBuildService = mimeBuildService;
            _clientsRepository = clientsRepository;
            _statusService = statusService;
            _settingsService = settingsService;
            _mailLockService = mailLockService;
            _checkService = checkService;
            _metaFormRepository = metaFormRepository;
            _archiver = archiver;
            _messageHandleService = messageHandleService;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _reportingStatistic = reportingStatistic;
            _notifierFactory = notifierFactory;
            _infrastructureActivities = infrastructureActivities;
            _syncService = syncService;
            _syncLockRepository = syncLockRepository;
            _wcfFactory = wcfFactory;
            _statusDetector = statusDetector;
            _regionManager = regionManager;
            _uowInfrastructureService = uowInfrastructureService;
            _infrastructureDalFacade = infrastructureDalFacade;
            _windowsIdentifyService = windowsIdentifyService;
            _fileService = fileService;
            _viewFactory = viewFactory;
            _dispatcherService = dispatcherService;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _appSettings = appSettings;
            _userHistoryService = userHistoryService;
        }

        /// <summary>
        /// The queue item goes to a new ProcessMailActivity, so each processed item gets its own
        /// activity.
        /// </summary>
        public virtual IActivity GetProcessMailActivity(IProcessingQueueItem item)
        {
            return new ProcessMailActivity(item, _dalFacade, _uowService, _messageHandleService, _logger);
        }

        public virtual IForCompanyActivity GetMailReceiveAndSendActivity()
        {
            // The post server update runs in Update mode and is created fresh for each mail
            // exchange activity.
            var updateActivity = GetUpdatePostServerActivity(UpdateMode.Update);
            return new MailReceiveAndSendActivity(_logger, _dalFacade,
                _uowService, _mailLockService, _clientsRepository, _settingsService, _eventAggregator,
                _registerSessionService, _messageHandleService, _statusService, _reportingStatistic, false,
                updateActivity);
        }

        public virtual IForCompanyActivity GetCompanyNameActivity()
        {
            // The literal false is passed to the activity's constructor as it stands.
            return new NameMemberActivity(_dalFacade, _uowService, false);
        }

        public virtual IActivity GetReportingReceiveSendSyncActivity(IConnection connection)
        {
            // Takes the connection explicitly. The two company-level variants below take none and
            // receive the DAL facade and unit-of-work service instead. All three share
            // _syncLockRepository.
            return new ReportingSendAndReceiveSyncActivity(_syncService, connection, _syncLockRepository);
        }

        public IForCompanyActivity GetReportingReceiveSyncActivity()
        {
            // Receive-only sync per company. It shares the sync service and lock repository with
            // the send variant below.
            return new ReportingReceiveSyncActivity(_syncService, _dalFacade, _uowService, _syncLockRepository);
        }

        public IForCompanyActivity GetReportingSendSyncActivity()
        {
            return new ReportingSendSyncActivity(_syncService, _dalFacade, _uowService, _syncLockRepository);
        }

        public IActivity GetBackgroundSyncAndMailActivity()
        {
            // Passes this set itself, so the background activity obtains its sync and mail
            // activities through this object. Any overrides in a subclass therefore apply to them
            // as well.
            return new BackgroundSyncAndMailActivity(this, _settingsService);
        }

        public virtual IActivity GetCompanyParametersSyncActivity(IConnection connection)
        {
            return new CompanyParametersSyncActivity(_syncService, connection, _syncLockRepository);
        }

        public virtual IDocumentCheckActivity GetCheckActivity(IDocument doc)
        {
            // Unlike the view activity, the check activity also gets the document check service,
            // the dispatcher and the view factory, so it can show its results through the region
            // manager.
            return new CheckDocumentActivity(doc, _checkService, _dalFacade, _uowService,
                _eventAggregator, _statusDetector, _regionManager, _dispatcherService, _viewFactory);
        }

        public virtual IDocumentViewActivity GetViewActivity(IDocument doc)
        {
            // Builds a view activity for one document. It receives the event aggregator, the
            // status detector and the region manager.
            return new ViewDocumentActivity(doc, _eventAggregator, _dalFacade, _uowService, _statusDetector, _regionManager);
        }

        public virtual IActivity GetRemoveActivity(IDocument doc, IConnection connection)
        {
            // Removal of one document within a connection. It records through the reporting
            // statistic and user history services.
            return new RemoveDocumentActivity(doc, _dalFacade, _uowService, _reportingStatistic, connection, _userHistoryService);
        }

        public IActivity GetRemoveExchangeActivity(IDocumentExchange exchange)
        {
            // Removes a whole exchange rather than a document, so no connection is passed.
            return new RemoveExchangeActivity(exchange, _dalFacade, _uowService, _reportingStatistic, _userHistoryService);
        }

        public virtual ICanDocImportActivity<string> GetCanDocImportActivity()
        {
            // GetViewActivity, GetCheckActivity, GetRemoveActivity and
            // GetExpressStatisticalSendActivity are passed as method-group delegates. Each is
            // bound to this instance with virtual dispatch, so a subclass override is the one the
            // import activity calls for each imported document.
            return new CanDocImportActivity(_dalFacade, _uowService, _metaFormRepository, _reportingStatistic, _logger,
                _windowsIdentifyService, _fileService, 
                _userHistoryService, GetViewActivity, GetCheckActivity, GetRemoveActivity,
                GetExpressStatisticalSendActivity);
        }

        /// <summary>
        /// Получить активити для импорта
        /// </summary>
        public ICanDocImportActivity<string> GetCanAccountantDocImportActivity()
        {
            // The accountant variant gets no metaform repository and no logger. Its send delegate
            // builds accountant report sends instead of statistical sends. Note that the file
            // service and Windows identity arguments come in a different order than in the
            // statistical import above.
            return new CanAccountantDocImportActivity(_dalFacade, _uowService, 
                _reportingStatistic, _fileService, _windowsIdentifyService, _userHistoryService, GetViewActivity, GetCheckActivity, GetRemoveActivity,
                GetExpressAccountantReportSendActivity);
        }
        
        public virtual IUpdateActivity GetUpdateFormsActivity(UpdateMode mode)
        {
            // The mode is passed through unchanged. The update lock repository is read from the
            // infrastructure DAL facade on each call.
            return new UpdateFormsActivity(mode, _metaFormRepository, _settingsService, _archiver, _wcfFactory, 
                _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, _uowService, _dalFacade);
        }

        public virtual ICopyDocumentsActivity GetCopyDocumentsActivity(IDocument document, IConnection connection, bool saveAfterCopy = false)
        {
            // saveAfterCopy defaults to false, so callers that omit it get a copy activity built
            // with false.
            return new CopyDocumentsActivity(document, connection, _dalFacade, _uowService, _reportingStatistic, _windowsIdentifyService, _userHistoryService, saveAfterCopy);
        }

        public virtual IActivity GetMailBackgroundActivity()
        {
            // A new post server update in Update mode is built for each background mail activity.
            var updateActivity = GetUpdatePostServerActivity(UpdateMode.Update);
            // Compared with the foreground mail activity, this one also gets the notify icon
            // factory and the sync service.
            return new MailBackgroundActivity(_dalFacade, _uowService, _mailLockService, _clientsRepository, _statusService, _settingsService,
                _messageHandleService, _eventAggregator, _registerSessionService, _logger,
                _notifierFactory, _syncService, _reportingStatistic, updateActivity);
        }

        public virtual IDocumentSendActivity GetExpressStatisticalSendActivity(IDocument document, IConnection connection)
        {
            // Each send call builds its own post server update and connection update. No instances
            // are shared between two send activities.
            var updateActivity = GetUpdatePostServerActivity(UpdateMode.Update);
            // Wraps the single connection in a one-element array, so only this connection is
            // updated rather than all of them.
            var updateConnectionActivity = GetUpdateConnectionActivity(connection, UpdateMode.Update);
            // The sync-send argument is a factory, not an activity: the send activity creates the
            // sync activity later by supplying its own halted check. The paid-packages and
            // blocked-department checks are built now, during this call.
            return new ExpressStatisticalSendActivity(document, connection, _creationManager,
                _dalFacade, _uowService, _packageService, _mimeBuildService, _clientsRepository, _statusService,
                _settingsService, _mailLockService, _registerSessionService, _logger,
                _reportingStatistic, GetSyncSendForConnectionActivity(connection), updateActivity,
                _checkNeedRereleaseCertificate, updateConnectionActivity, GetCheckExistPaidPackagesActivity(connection), CanSendActivity(connection), _userHistoryService);
        }

        /// <summary>
        /// Letter send for a document with a caller-supplied theme. Its dependency chain is built
        /// exactly as for the statistical send.
        /// </summary>
        public virtual IDocumentSendActivity GetExpressLetterSendActivity(IDocument document, string letterTheme,
            IConnection connection)
        {
            var updateActivity = GetUpdatePostServerActivity(UpdateMode.Update);
            var updateConnectionActivity = GetUpdateConnectionActivity(connection, UpdateMode.Update);
            // letterTheme is passed on unchanged; this method does not check it for null or empty
            // values.
            return new ExpressLetterSendActivity(document, letterTheme, connection, _creationManager,
                _dalFacade, _uowService, _packageService, _mimeBuildService, _clientsRepository, _statusService,
                _settingsService, _mailLockService, _registerSessionService, _logger,
                _reportingStatistic, GetSyncSendForConnectionActivity(connection), updateActivity,
                _checkNeedRereleaseCertificate, updateConnectionActivity, GetCheckExistPaidPackagesActivity(connection), CanSendActivity(connection), _userHistoryService);
        }

        /// <summary>
        /// Overload for an existing exchange. It takes no theme, and the exchange replaces the
        /// document as the first argument.
        /// </summary>
        public virtual IDocumentSendActivity GetExpressLetterSendActivity(IDocumentExchange exchange,
            IConnection connection)
        {
            var updateActivity = GetUpdatePostServerActivity(UpdateMode.Update);
            var updateConnectionActivity = GetUpdateConnectionActivity(connection, UpdateMode.Update);
            return new ExpressLetterSendActivity(exchange, connection, _creationManager,
                _dalFacade, _uowService, _packageService, _mimeBuildService, _clientsRepository, _statusService,
                _settingsService, _mailLockService, _registerSessionService, _logger,
                _reportingStatistic, GetSyncSendForConnectionActivity(connection), updateActivity,
                _checkNeedRereleaseCertificate, updateConnectionActivity, GetCheckExistPaidPackagesActivity(connection), CanSendActivity(connection), _userHistoryService);
        }

        /// <summary>
        /// Accountant report send. Its dependencies match the other express sends, and it is the
        /// send delegate used by the accountant import.
        /// </summary>
        public virtual IDocumentSendActivity GetExpressAccountantReportSendActivity(IDocument document,
            IConnection connection)
        {
            var updateActivity = GetUpdatePostServerActivity(UpdateMode.Update);
            var updateConnectionActivity = GetUpdateConnectionActivity(connection, UpdateMode.Update);
            return new ExpressAccountantReportSendActivity(document, connection, _creationManager,
                _dalFacade, _uowService, _packageService, _mimeBuildService, _clientsRepository, _statusService,
                _settingsService, _mailLockService, _registerSessionService, _logger,
                _reportingStatistic, GetSyncSendForConnectionActivity(connection), updateActivity,
                _checkNeedRereleaseCertificate, updateConnectionActivity, GetCheckExistPaidPackagesActivity(connection), 
                CanSendActivity(connection), _userHistoryService);
        }

        /// <summary>
        /// Shared by the mail and send factories, which always call it with UpdateMode.Update.
        /// Other callers may choose the mode.
        /// </summary>
        public virtual IUpdateActivity GetUpdatePostServerActivity(UpdateMode mode)
        {
            return new UpdatePostServerActivity(mode, _settingsService, _clientsRepository, 
                _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, _logger, _uowService, _dalFacade);
        }

        /// <summary>
        /// Mode-driven department update that passes no department, unlike the overload below.
        /// </summary>
        public virtual IUpdateActivity GetUpdateDepartmentsInfoActivity(UpdateMode mode)
        {
            return new UpdateDepartmentsInfoActivity(mode, _settingsService, _clientsRepository, _uowService,
                _dalFacade, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository);
        }

        /// <summary>
        /// Always runs in Update mode and limits the update to the department passed in. The
        /// overload above takes a mode and passes no department.
        /// </summary>
        public IUpdateActivity GetUpdateDepartmentsInfoActivity(IDepartment departments)
        {
            // The department is appended as the last constructor argument. The other arguments
            // match the mode-based overload.
            return new UpdateDepartmentsInfoActivity(UpdateMode.Update, _settingsService, _clientsRepository, _uowService,
                _dalFacade, _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository, departments);
        }

        public IFsgsConnectionImportActivity GetFsgsConnectionImportActivity()
        {
            // Imports connections through the WCF factory and settings, and persists them through
            // the DAL facade and unit-of-work service.
            return new FsgsConnectionImportActivity(_settingsService, _dalFacade, _uowService, _wcfFactory);
        }

        public virtual IForCompanyActivity GetUpdateRepresentedActivity()
        {
            // Refreshes represented data through the WCF factory. It also receives the event
            // aggregator and logger.
            return new UpdateRepresentedActivity(_wcfFactory, _settingsService, _uowService, _dalFacade, _logger,
                _eventAggregator);
        }

        public virtual IExternalMigrationActivity GetExternalMigrationActivity()
        {
            // External migration gets the reporting statistic repository along with the logger and
            // settings.
            return new FsgsExternalMigrationActivity(_logger, _settingsService, _dalFacade, _uowService, _reportingStatistic);
        }

        public virtual IForCompanyActivity GetRemoveCompanyDataActivity()
        {
            // Removes a company's data using only the DAL facade, the unit-of-work service and the
            // logger.
            return new RemoveCompanyDataActivity(_dalFacade, _uowService, _logger);
        }

        public virtual IActivity GetRegisterConnectionsActivity(IEnumerable<IConnection> connections)
        {
            // The enumerable is handed over as it stands and is not copied or enumerated here.
            return new RegisterConnectionsActivity(connections, _logger, _wcfFactory, _settingsService);
        }

        private Func<Func<bool>, IActivity> GetSyncSendForConnectionActivity(IConnection connection)
        {
            // The lambda captures the connection. Each time the returned function is invoked, it
            // builds a new sync-send activity for that connection, using the halted check supplied
            // by the caller.
            return (getIsHalted) => new ReportingSendSyncForConnectionActivity(_syncService, connection, getIsHalted, _syncLockRepository);
        }

        /// <summary>
        /// Проверить что отделение компании не заблокировано
        /// </summary>
        /// <param name="connection">Отделение компании</param>
        /// <returns>Результат выпонения операции</returns>
        private IActivity CanSendActivity(IConnection connection)
        {
            // Builds a new blocked-department check on each call, using the WCF factory and
            // settings for the given connection.
            return new CanSendBlockedDepartmentActivity(_wcfFactory, _settingsService, connection);
        }

        /// <summary>
        /// Проверить что для компании оплачены пакеты/сертификаты
        /// </summary>
        /// <param name="connection">Отделение</param>
        private IActivity GetCheckExistPaidPackagesActivity(IConnection connection)
        {
            // Reads connection.Company here, so the connection must not be null when a send
            // activity is built. The check is delegated to the infrastructure activity set at
            // company level, not per connection.
            return _infrastructureActivities.GetCheckExistPaidPackagesActivity(connection.Company);
        }

        public IUpdateActivity GetUpdateAllConnectionsActivity(UpdateMode updateMode)
        {
            // Passes no connection list, so the update covers all connections, unlike
            // GetUpdateConnectionActivity below.
            return new UpdateConnectionsActivity(updateMode, _uowService, _dalFacade, _wcfFactory, _settingsService);
        }

        public IUpdateActivity GetUpdateConnectionActivity(IConnection connection, UpdateMode updateMode)
        {
            // A one-element array restricts the update to the given connection. For example,
            // passing connection A updates only A under the given mode.
            return new UpdateConnectionsActivity(updateMode, _uowService, _dalFacade, _wcfFactory, _settingsService, new[] { connection });
        }
    }
}
