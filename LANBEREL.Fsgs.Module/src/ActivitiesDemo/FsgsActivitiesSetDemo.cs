/*
 * Supplies the demo variant of the activity factory: each override builds a new activity object on
 * every call and returns it through an interface, caching nothing. The services these activities
 * need are not held here; the constructor hands them all to the base set, and the overrides read
 * them back through the base's underscore fields, so those fields must be filled before any
 * factory method runs. Mail receive-and-send, the three update activities and external migration
 * get demo activity types. Background mail and the express statistical, letter and accountant
 * sends get their regular activity types.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using TORDALOR.Utility.Common.Archiving;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.Synchronization;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Repositories;
using LANBEREL.Fsgs.Module.Activities;
using LANBEREL.Fsgs.Module.Factories;
using LANBEREL.Infrastructure.DAL.Facade;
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

namespace LANBEREL.Fsgs.Module.ActivitiesDemo
{
    /// <summary>
    /// This demo activity set replaces mail exchange, express letter sending, updates and external
    /// migration with demo activities. Every other activity comes from the base set.
    /// </summary>
    public class FsgsActivitiesSetDemo : FsgsActivitiesSet
    {
        /// <summary>
        /// Takes 33 dependencies and forwards each one unchanged, in the same order, to the base
        /// constructor, with no extra logic. The call is positional, so a change to the base's
        /// parameter list needs a matching edit to this argument list.
        /// </summary>
        public FsgsActivitiesSetDemo(
            IFsgsDalFacade dalFacade,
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
            IApplicationSettingsService applicationSettings,
            IUserHistoryService userHistoryService)
            : base(
            dalFacade,
            uowService,
            creationManager,
            eventAggregator,
            packageService,
            mimeBuildService,
            clientsRepository,
            statusService,
            settingsService,
            mailLockService,
            checkService,
            metaFormRepository,
            archiver,
            messageHandleService,
            registerSessionService,
            logger,
            reportingStatistic,
            notifierFactory,
            infrastructureActivities,
            syncService,
            syncLockRepository,
            wcfFactory,
            statusDetector,
            regionManager,
            uowInfrastructureService,
            infrastructureDalFacade,
            windowsIdentifyService,
            fileService,
            viewFactory,
            dispatcherService,
            checkNeedRereleaseCertificate,
            applicationSettings,
            userHistoryService)
        {
        }

        /// <summary>
        /// Background mail keeps the real MailBackgroundActivity even in the demo set.
        /// </summary>
        public override IActivity GetMailBackgroundActivity()
        {
            // Each call returns a fresh instance, so two callers never share activity state. Nine
            // services are passed; here the status service is fifth, while the receive-and-send
            // constructor below takes it eighth, so the argument order must follow each
            // constructor's own signature.
            return new MailBackgroundActivity(
                _dalFacade,
                _uowService,
                _mailLockService,
                _clientsRepository,
                _statusService,
                _settingsService,
                _messageHandleService,
                _eventAggregator,
                _reportingStatistic);
        }

        /// <summary>
        /// Receive-and-send uses the demo activity. The final false argument is passed as-is to its
        /// constructor.
        /// </summary>
        public override IForCompanyActivity GetMailReceiveAndSendActivity()
        {
            // Omits the message handle service that the background activity receives, and adds the
            // trailing boolean.
            return new MailReceiveAndSendDemoActivity(
                _dalFacade,
                _uowService,
                _mailLockService,
                _clientsRepository,
                _settingsService,
                _eventAggregator,
                _reportingStatistic,
                _statusService,
                false);
        }

        /// <summary>
        /// Wraps one statistical document and the connection to send it over in a new send
        /// activity.
        /// </summary>
        public override IDocumentSendActivity GetExpressStatisticalSendActivity(IDocument document, IConnection connection)
        {
            // The document and connection come first, then the same twelve services, in the same
            // order, that the letter and accountant send activities receive below.
            return new ExpressStatisticalSendActivity(document, connection, _creationManager, _dalFacade, _uowService, _packageService, _mimeBuildService, _clientsRepository, _statusService, _settingsService, _mailLockService, _reportingStatistic);
        }
        /// <summary>
        /// Builds a letter send from a single document and a theme. The other overload starts from
        /// an existing exchange.
        /// </summary>
        public override IDocumentSendActivity GetExpressLetterSendActivity(IDocument documents, string letterTheme, IConnection connection)
        {
            // The theme string sits between the document and the connection, and the
            // twelve-service tail is unchanged.
            return new ExpressLetterSendActivity(documents, letterTheme, connection, _creationManager, _dalFacade, _uowService, _packageService, _mimeBuildService, _clientsRepository, _statusService, _settingsService, _mailLockService, _reportingStatistic);
        }

        /// <summary>
        /// Starts from an exchange object instead of a document and theme, so no letter theme is
        /// passed.
        /// </summary>
        public override IDocumentSendActivity GetExpressLetterSendActivity(IDocumentExchange exchange, IConnection connection)
        {
            // Same constructor type and same service tail as the document-based overload, with the
            // exchange as the first argument.
            return new ExpressLetterSendActivity(exchange, connection, _creationManager, _dalFacade, _uowService, _packageService, _mimeBuildService, _clientsRepository, _statusService, _settingsService, _mailLockService, _reportingStatistic);
        }

        /// <summary>
        /// The update activities only take the mode. They get no services, so they cannot reach the
        /// real update sources.
        /// </summary>
        public override IUpdateActivity GetUpdateFormsActivity(UpdateMode mode)
        {
            // The mode is passed straight through and a new object is built per call.
            return new UpdateFormsDemoActivity(mode);
        }

        /// <summary>
        /// Same shape as the forms update: the mode is the only input, and no service fields are
        /// read.
        /// </summary>
        public override IUpdateActivity GetUpdatePostServerActivity(UpdateMode mode)
        {
            // A new instance is built per call, so nothing from an earlier update run carries
            // over.
            return new UpdatePostServerDemoActivity(mode);
        }

        /// <summary>
        /// Follows the pattern of the other two update overrides, with only the mode forwarded.
        /// </summary>
        public override IUpdateActivity GetUpdateDepartmentsInfoActivity(UpdateMode mode)
        {
            return new UpdateDepartmentsInfoDemoActivity(mode);
        }

        /// <summary>
        /// Builds the send for an accountant report from one document and a connection, following
        /// the statistical send pattern.
        /// </summary>
        public override IDocumentSendActivity GetExpressAccountantReportSendActivity(IDocument document, IConnection connection)
        {
            // Same argument layout as the statistical send at the top of this group, differing
            // only in the activity type built.
            return new ExpressAccountantSendActivity(document, connection, _creationManager, _dalFacade, _uowService, _packageService, _mimeBuildService, _clientsRepository, _statusService, _settingsService, _mailLockService, _reportingStatistic);
        }

        /// <summary>
        /// Migration in demo mode only gets the logger and the settings.
        /// </summary>
        public override IExternalMigrationActivity GetExternalMigrationActivity()
        {
            // Unlike the other overrides, this one reads only two of the base fields.
            return new FsgsExternalMigrationDemoActivity(_logger, _settingsService);
        }
    }
}
