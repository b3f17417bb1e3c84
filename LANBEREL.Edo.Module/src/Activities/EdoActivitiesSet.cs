/*
 * Builds the activity objects for an electronic document exchange client: mail send, receive,
 * check and processing, document exchange creation and removal, settings and counterparty updates,
 * sync runs and contractor invitations. The constructor stores a fixed set of shared services, and
 * each Get method wraps the ones it needs into a new activity and returns it without running it or
 * keeping it. Several methods combine activities: GetMailActivityBy picks children from mode
 * flags, and the contractor and group-exchange methods pair a main activity with a mail-send or
 * counterparty-update activity in a CompoundActivity. Background activities receive this factory
 * itself so they can request further activities later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Timers;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Utility.Misc;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer;
using LANBEREL.Edo.LogicLayer.Activities;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Credentials.ExecutionRights;
using LANBEREL.Edo.LogicLayer.Document;
using LANBEREL.Edo.LogicLayer.Document.Activites;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Edo.LogicLayer.Mail;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Synchronization;
using LANBEREL.Edo.LogicLayer.Update;
using LANBEREL.Edo.Repository;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Services;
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
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.Extensions;
using IConnection = LANBEREL.Edo.DAL.Entities.IConnection;

namespace LANBEREL.Edo.Module.Activities {
    /// <summary>
    /// Most getters are virtual and several dependencies are protected, so a subclass can replace
    /// how a given activity is built while reusing the injected services. Nothing is cached: every
    /// call constructs fresh activity objects.
    /// </summary>
    public class EdoActivitiesSet : IEdoActivitiesSet {
        /// <summary>
        /// Supplies the EDO server host, port and alternative host and port used by every mail
        /// client and service proxy built here, and is passed on to many activities.
        /// </summary>
        private IEdoSettingsService _settingsService;
        /// <summary>
        /// Passed unchanged to every mail send, receive, check and processing activity.
        /// </summary>
        private IMailExchangeLockRepository _mailLockService;
        /// <summary>
        /// Data access facade and unit-of-work service, handed together to almost every activity
        /// that reads or writes stored documents, connections or messages.
        /// </summary>
        private IEdoDalFacade _dalFacade;
        private IEdoUoWService _uowService;
        private IPackagingService _packagingService;
        private IDocExFactory _exchangesFactory;
        private IPackageFileFacadeService _packFileService;
        private IExecutionRightsSet _executionRightsSet;
        private IExecutionRightsWrapper _executionWrapper;
        private IRegisterSessionService _registerSessionService;
        /// <summary>
        /// Passed to the mail, exchange, import and company-data activities.
        /// </summary>
        private ILoggerFacade _logger;
        /// <summary>
        /// Statistics repository shared by send, receive, processing and exchange activities.
        /// </summary>
        protected IEdoReportingStatisticRepository _reportingStatistic;
        protected IEventAggregator _eventAggregator;
        protected IInfrastructureActivitiesSet _infrastructureActivities;
        protected INotifyIconBuilderFactory _notifierFactory;
        protected IEdoSyncService _syncService;
        protected IMailClientFactory _mailClientFactory;
        protected ISyncLockRepository _syncLockRepository;
        /// <summary>
        /// Creates the EDO service proxies, both here in IsAbonentJoinedToReglament and inside
        /// update, processing and import activities.
        /// </summary>
        protected IWcfFactory _wcfFactory;
        protected ICounterAgentWcfService _counterAgentWcfService;
        protected IRegionManager _regionManager;
        private IInfrastructureUoWService _uowInfrastructureService;
        /// <summary>
        /// Only its Repositories.UpdateLockRepository is read in this class, and that repository
        /// goes to every update and mail processing activity.
        /// </summary>
        private IInfrastructureDalFacade _infrastructureDalFacade;
        /// <summary>
        /// Used only by the contractor invite, re-invite and reject activities.
        /// </summary>
        private readonly IExchangeUserProcessingFactory _exchangeUserProcessingFactory;
        /// <summary>
        /// Used only by GetUnloadTransactionsActivity.
        /// </summary>
        private IFileService _fileService;
        /// <summary>
        /// Used only by GetFillDocsParamsActivity.
        /// </summary>
        protected readonly IDocumentSummaryService _documentSummaryService;
        /// <summary>
        /// Used only by GetConnectionImportActivity.
        /// </summary>
        private readonly IDispatcherService _dispatcherService;

        /// <summary>
        /// Receives every service the factory hands out; the same instances are shared by all
        /// activities it builds over its lifetime.
        /// </summary>
        public EdoActivitiesSet(IEdoSettingsService settingsService,
                                IDocExFactory exchangesFactory,
                                IMailExchangeLockRepository mailLockService,
                                IEdoDalFacade dalFacade,
                                IEdoUoWService uowService,
                                IPackageFileFacadeService packFileService,
                                IPackagingService packagingService,
                                IExecutionRightsSet executionRightsSet,
                                IExecutionRightsWrapper executionWrapper,
                                IRegisterSessionService registerSessionService,
                                ILoggerFacade logger,
                                IEdoReportingStatisticRepository reportingStatistic,
                                IEventAggregator eventAggregator,
                                IInfrastructureActivitiesSet infrastructureActivities,
                                INotifyIconBuilderFactory notifierFactory,
                                IEdoSyncService syncService,
                                IMailClientFactory mailClientFactory,
                                ISyncLockRepository syncLockRepository,
                                IWcfFactory wcfFactory,
                                ICounterAgentWcfService counterAgentWcfService,
                                IRegionManager regionManager,
                                IInfrastructureUoWService uowInfrastructureService,
                                IInfrastructureDalFacade infrastructureDalFacade,
                                IExchangeUserProcessingFactory exchangeUserProcessingFactory,
                                IFileService fileService,
                                IDocumentSummaryService documentSummaryService,
                                IDispatcherService dispatcherService) {
            // Only these eight dependencies go through ThrowIfNull; the others are assigned as
            // passed in with no check here.
            settingsService.ThrowIfNull();
            mailLockService.ThrowIfNull();
            dalFacade.ThrowIfNull();
            uowService.ThrowIfNull();
            exchangesFactory.ThrowIfNull();
            packFileService.ThrowIfNull();
            executionRightsSet.ThrowIfNull();
            executionWrapper.ThrowIfNull();

            // Assignment order does not matter: the constructor builds nothing and calls no
            // service.
            _settingsService = settingsService;
            _mailLockService = mailLockService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _packagingService = packagingService;
            _exchangesFactory = exchangesFactory;
            _packFileService = packFileService;
            _executionRightsSet = executionRightsSet;
            _executionWrapper = executionWrapper;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _reportingStatistic = reportingStatistic;
            _eventAggregator = eventAggregator;
            _infrastructureActivities = infrastructureActivities;
            _notifierFactory = notifierFactory;
            _syncService = syncService;
            _mailClientFactory = mailClientFactory;
            _syncLockRepository = syncLockRepository;
            _wcfFactory = wcfFactory;
            _counterAgentWcfService = counterAgentWcfService;
            _regionManager = regionManager;
            _uowInfrastructureService = uowInfrastructureService;
            _infrastructureDalFacade = infrastructureDalFacade;
            _exchangeUserProcessingFactory = exchangeUserProcessingFactory;
            _fileService = fileService;
            _documentSummaryService = documentSummaryService;
            _dispatcherService = dispatcherService;
        }

        /// <summary>
        /// Asks the EDO server whether the connection's subscriber has signed the joining
        /// agreement. It is passed as a method group to mail activities, so each call opens its own
        /// proxy.
        /// </summary>
        private bool IsAbonentJoinedToReglament(IConnection connection) {
            // The proxy is built from the primary and alternative server addresses in settings and
            // is disposed by the using block as soon as the answer is returned, so no connection
            // stays open between checks.
            using (var proxy = _wcfFactory.CreateEDOServiceProxy(_settingsService.EDOServerHost, _settingsService.EDOServerPort,
                                         _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort)) {
                // The query uses the connection's subscriber identifier and the thumbprint of the
                // company's CEO certificate; a connection whose Company is null will fail here.
                return proxy.Proxy.IsJoinReglamentSigned(connection.AbonentIdentifier, connection.Company.CeoCertificateThumbprint);
            }
        }

        /// <summary>
        /// Returns a standalone check-for-new-mail activity for one connection; the initiator
        /// argument does not affect what is built.
        /// </summary>
        public virtual ICheckNewMailActivity GetCheckMailActivity(IConnection connection, MailExchangeInitiator initiator) {
            // The client is created lazily: the activity calls this delegate with the mode it
            // needs, and only then are the server settings, the connection's email and the CEO
            // certificate read and passed to the mail client factory.
            Func<MailExchangeMode, IMailClient> mailClient = x =>
                _mailClientFactory.GetClient(x, _settingsService.EDOServerHost, _settingsService.EDOServerPort,
                                             _settingsService.EDOServerAlternativeHost,
                                             _settingsService.EDOServerAlternativePort, connection.Email,
                                             connection.Company.CeoCertificate);
            // IsAbonentJoinedToReglament goes in as a delegate, so the activity decides when, and
            // whether, the server is asked about the agreement.
            return new CheckMailActivity(connection, mailClient,
                                         _mailLockService,
                                         _dalFacade,
                                         _uowService,
                                         IsAbonentJoinedToReglament,
                                         _logger);
        }

        /// <summary>
        /// Builds a composite mail activity for one connection whose children are chosen from the
        /// flags set in mode. A mode with none of the Send, SendOnly, Receive or CheckNew bits
        /// yields an empty composite.
        /// </summary>
        public virtual IActivity GetMailActivityBy(IConnection connection, MailExchangeMode mode,
                                               MailExchangeInitiator initiator) {
            // One specop settings update activity is created per call and the same instance is
            // given to every send and receive child, so they share it.
            IUpdateActivity specopUpdateActivity = this.GetUpdateSpecopSettingsActivity(UpdateMode.Update);
            // Same lazy client delegate as in GetCheckMailActivity; all children of this composite
            // share it, so each child obtains its own client by calling it with its mode.
            Func<MailExchangeMode, IMailClient> mailClient = x =>
                    _mailClientFactory.GetClient(x, _settingsService.EDOServerHost, _settingsService.EDOServerPort,
                    _settingsService.EDOServerAlternativeHost, _settingsService.EDOServerAlternativePort, connection.Email,
                             connection.Company.CeoCertificate);
            // The composite also receives the client delegate, lock repository, mode and agreement
            // check itself, not only through its children.
            var strategy = new CompositeMailActivity(connection,
                                                     mailClient,
                                                     _mailLockService,
                                                     mode,
                                                     IsAbonentJoinedToReglament,
                                                     _logger);

            // Flags are tested with a bitwise AND, so several can be set at once; children are
            // added in the fixed order send, send-only, receive, check. For example Send combined
            // with Receive gives a send activity followed by a receive activity.
            if ((mode & MailExchangeMode.Send) != 0) {
                var act = new SendMailActivity(connection,
                                               mailClient,
                                               _mailLockService,
                                               _dalFacade,
                                               _uowService,
                                               mode,
                                               IsAbonentJoinedToReglament,
                                               _executionRightsSet,
                                               _executionWrapper,
                                               _registerSessionService,
                                               _logger,
                                               _reportingStatistic,
                                               specopUpdateActivity);
                strategy.AddActivity(act);
            }
            // Builds the same SendMailActivity as the Send branch, with the full mode passed in;
            // if both Send and SendOnly are set, the composite holds two send activities.
            if ((mode & MailExchangeMode.SendOnly) != 0) {
                var act = new SendMailActivity(connection,
                                               mailClient,
                                               _mailLockService,
                                               _dalFacade,
                                               _uowService,
                                               mode,
                                               IsAbonentJoinedToReglament,
                                               _executionRightsSet,
                                               _executionWrapper,
                                               _registerSessionService,
                                               _logger,
                                               _reportingStatistic,
                                               specopUpdateActivity);
                strategy.AddActivity(act);
            }
            // The receive child also gets the event aggregator, and its constructor takes the
            // specop update and statistics in the reverse order from the send child.
            if ((mode & MailExchangeMode.Receive) != 0) {
                var act = new ReceiveMailActivity(connection,
                                                  mailClient,
                                                  _mailLockService,
                                                  _dalFacade,
                                                  _uowService,
                                                  mode,
                                                  IsAbonentJoinedToReglament,
                                                  _registerSessionService,
                                                  _logger,
                                                  _eventAggregator,
                                                  specopUpdateActivity,
                                                  _reportingStatistic);
                strategy.AddActivity(act);
            }
            // The check child takes no execution rights, session, statistics or specop update,
            // matching GetCheckMailActivity.
            if ((mode & MailExchangeMode.CheckNew) != 0) {
                var act = new CheckMailActivity(connection,
                                                mailClient,
                                                _mailLockService,
                                                _dalFacade,
                                                _uowService,
                                                IsAbonentJoinedToReglament,
                                                _logger);
                strategy.AddActivity(act);
            }
            // Returned as IActivity even though a CompositeMailActivity was built, so callers see
            // only the generic interface.
            return strategy;
        }

        /// <summary>
        /// Passes this factory into the background activity, letting it request new mail activities
        /// from the same set of services when it runs.
        /// </summary>
        public virtual IActivity GetBackgroundMailActivity() {
            return new MailBackgroundActivity(                 
                _settingsService,
                _dalFacade, 
                _uowService,
                this,
                _eventAggregator,
                _notifierFactory);
        }

        /// <summary>
        /// Builds the activity that processes received mail for one connection; it needs the
        /// packaging service, the WCF factory and the update lock repository in addition to the
        /// mail lock.
        /// </summary>
        public virtual IActivity GetMailProcessActivity(IConnection connection) {
            return new MailProcessActivity(connection,
                                           _mailLockService,
                                           _dalFacade,
                                           _uowService,
                                           _packagingService,
                                           _reportingStatistic,
                                           _settingsService, 
                                           _wcfFactory,
                                           _uowInfrastructureService,
                                           _infrastructureDalFacade.Repositories.UpdateLockRepository,
                                           _eventAggregator, 
                                           _counterAgentWcfService);
        }

        /// <summary>
        /// Same dependencies as GetMailProcessActivity plus the explicit list of messages to handle
        /// again; the sequence is handed over as given, without being copied or checked here.
        /// </summary>
        public IActivity GetMailReprocessActivity(IConnection connection, IEnumerable<IMessage> messagesToReprocess)
        {
            return new MailReprocessActivity(messagesToReprocess,
                                             connection,
                                             _mailLockService,
                                             _dalFacade,
                                             _uowService, 
                                             _packagingService, 
                                             _reportingStatistic, 
                                             _settingsService,
                                             _wcfFactory, 
                                             _uowInfrastructureService,
                                             _infrastructureDalFacade.Repositories.UpdateLockRepository, 
                                             _eventAggregator, 
                                             _counterAgentWcfService);
        }

        /// <summary>
        /// Receive for all connections: no connection is known here, so the mail client factory is
        /// passed itself instead of a per-connection client delegate.
        /// </summary>
        public virtual IMailReceiveForCompanyActivity GetMailReceiveAllActivity() {
            // A fresh specop settings update activity is built for this receive-all activity
            // alone.
            IUpdateActivity specopUpdateActivity = this.GetUpdateSpecopSettingsActivity(UpdateMode.Update);
            return new ReceiveAllMailActivity(_settingsService,              
                _mailLockService,
                _dalFacade,
                _uowService,
                IsAbonentJoinedToReglament,
                _registerSessionService,
                _logger,
                _eventAggregator,
                _syncService,
                _mailClientFactory, 
                specopUpdateActivity,
                _reportingStatistic);
        }

        /// <summary>
        /// Needs only data access and the unit of work, unlike the other company-wide mail
        /// activities.
        /// </summary>
        public virtual IMailReceiveForCompanyActivity GetNameMemberActivity() {
            return new NameMemberActivity(_dalFacade, _uowService);
        }

        /// <summary>
        /// Company-wide counterpart of GetMailProcessActivity, taking the same services but no
        /// connection.
        /// </summary>
        public virtual IForCompanyActivity GetMailProcessAllActivity() {
            return new ProcessAllMailActivity(_mailLockService,
                                              _dalFacade,
                                              _uowService,
                                              _packagingService,
                                              _reportingStatistic,
                                              _settingsService, 
                                              _wcfFactory,
                                              _uowInfrastructureService,
                                              _infrastructureDalFacade.Repositories.UpdateLockRepository,
                                              _eventAggregator, 
                                              _counterAgentWcfService);
        }

        /// <summary>
        /// Send for all connections; like the receive-all variant it takes the mail client factory
        /// directly and gets its own specop update activity.
        /// </summary>
        public virtual IForCompanyActivity GetMailSendAllActivity() {
            IUpdateActivity specopUpdateActivity = this.GetUpdateSpecopSettingsActivity(UpdateMode.Update);
            return new SendAllMailActivity(_settingsService,               
                _mailLockService,
                _dalFacade,
                _uowService,
                _executionRightsSet,
                _executionWrapper,
                IsAbonentJoinedToReglament,
                _registerSessionService,
                _logger,
                _reportingStatistic,
                _mailClientFactory,
                specopUpdateActivity);
        }

        /// <summary>
        /// Creates a group document exchange for the given document, preceded in the compound by an
        /// update of the document's associated contracting party.
        /// </summary>
        public virtual IActivity GetCreateGroupEchangeActivity(IDocument toExchange) {
            // The exchange activity receives two builders, one that signs an exchange with a
            // certificate and one that creates the outgoing message with a test flag, plus
            // CopyDocumentsActivity as a method group; it calls these itself, so each call builds
            // new activities with the services of this factory.
            var execGroup = new CreateGroupExchangeActivity(toExchange, 
                _exchangesFactory, 
                _dalFacade,
                _uowService, 
                _reportingStatistic,
                _counterAgentWcfService,
                _wcfFactory,
                _settingsService,
                _logger,
                (ex, cert) => new SignDocumentExchangeActivity(ex, cert, _dalFacade, _packFileService),
                (ex, isTest) => new CreateMessageActivity(ex, _packagingService, _dalFacade, _counterAgentWcfService, isTest),                 
                CopyDocumentsActivity);

            // Read once when the activity is built, so a party associated with the document
            // afterwards is not picked up by this update.
            var contractingParty = toExchange.AssociateContractingParty;
            // Uses the constructor overload that also takes a single contracting party, so the
            // update is limited to that party rather than all of them.
            var contrPartyUpdateActivity = new UpdateContrPartiesActivity(UpdateMode.Update,
                                                                          _settingsService,
                                                                          _dalFacade,
                                                                          _uowService, 
                                                                          _wcfFactory,
                                                                          _uowInfrastructureService,
                                                                          _infrastructureDalFacade.Repositories.UpdateLockRepository, 
                                                                          _eventAggregator,
                                                                          _counterAgentWcfService,
                                                                          contractingParty);
            // The party update is passed first and the group exchange second.
            return new CompoundActivity(contrPartyUpdateActivity, execGroup);
        }

        /// <summary>
        /// Removes a single document exchange using only data access and the unit of work.
        /// </summary>
        public IActivity GetRemoveExchangeActivity(IDocumentExchange documentExchange) {
            return new DeleteExchangeActivity(documentExchange, _dalFacade, _uowService);
        }

        /// <summary>
        /// Public and non-virtual because it also serves as the copy builder passed to
        /// CreateGroupExchangeActivity; the documents are handed over as given.
        /// </summary>
        public ICopyDocumentsActivity CopyDocumentsActivity(IEnumerable<IDocument> toCopy) {
            return new CopyDocumentsActivity(toCopy, _dalFacade);
        }

        /// <summary>
        /// Removes a document for the given connection and also receives the statistics repository.
        /// </summary>
        public virtual IActivity GetRemoveDocumentsActivity(IDocument doc, IConnection connection) {
            return new RemoveDocumentsActivity(doc, _dalFacade, _uowService, _reportingStatistic, connection);
        }

        /// <summary>
        /// Takes no services from this factory: the import gets only the attachment callback, which
        /// receives a stream and a string for each item, and the folder path.
        /// </summary>
        public IActivity GetImportDocumentsActivity(Action<Stream, string> addAttach, string pathToFolder) {
            return new ImportDocumentsActivity(addAttach, pathToFolder);
        }

        /// <summary>
        /// Updates connection settings for the company; the mode argument is passed straight
        /// through.
        /// </summary>
        public virtual IUpdateForCompanyActivity GetUpdateConnectionSettingsActivity(UpdateMode mode) {
            return new UpdateConnectionSettingsActivity(mode,
                _dalFacade,
                _uowService,
                _settingsService,
                _wcfFactory,
                _uowInfrastructureService,
                _infrastructureDalFacade.Repositories.UpdateLockRepository);
        }

        /// <summary>
        /// Also called internally by the mail getters, so every mail send or receive activity built
        /// here carries an activity from this method in Update mode.
        /// </summary>
        public virtual IUpdateActivity GetUpdateSpecopSettingsActivity(UpdateMode mode) {
            return new UpdateSpecopSettingsActivity(mode,
                _settingsService,                
                _uowService,
                _dalFacade,             
                _wcfFactory,
                _uowInfrastructureService,
                _infrastructureDalFacade.Repositories.UpdateLockRepository);
        }

        /// <summary>
        /// Updates contracting parties without naming any; a call with only a mode binds to this
        /// overload rather than the params overload.
        /// </summary>
        public virtual IUpdateActivity GetUpdateContrPartiesActivity(UpdateMode mode) {
            return new UpdateContrPartiesActivity(mode,
                                                  _settingsService,                                                
                                                  _dalFacade,
                                                  _uowService,                                                  
                                                  _wcfFactory,
                                                  _uowInfrastructureService,
                                                  _infrastructureDalFacade.Repositories.UpdateLockRepository,
                                                  _eventAggregator,
                                                  _counterAgentWcfService);
        }

        /// <summary>
        /// Same as the overload above but restricted to the listed parties; with the params form, a
        /// call with no parties would not reach this overload.
        /// </summary>
        public virtual IUpdateActivity GetUpdateContrPartiesActivity(UpdateMode mode, params IContractingParty[] contractingParties) {
            return new UpdateContrPartiesActivity(mode,
                                                  _settingsService,                                                
                                                  _dalFacade,
                                                  _uowService,                                                  
                                                  _wcfFactory,
                                                  _uowInfrastructureService,
                                                  _infrastructureDalFacade.Repositories.UpdateLockRepository,
                                                  _eventAggregator,
                                                  _counterAgentWcfService, 
                                                  contractingParties);
        }

        /// <summary>
        /// Connection import also needs the region manager and dispatcher, the only activity here
        /// that takes them.
        /// </summary>
        public IEdoConnectionImportActivity GetConnectionImportActivity() {
            return new EdoConnectionImportActivity(_settingsService, _wcfFactory, _logger, _regionManager, _dispatcherService);
        }

        /// <summary>
        /// Sync activity for one connection that calls showView with a view object; the sync lock
        /// repository is shared with every other sync activity built here.
        /// </summary>
        public IActivity GetReportingSendReceiveSyncActivity(IConnection connection, Action<object> showView) {
            return new ReportingSendReceiveSyncActivity(_syncService, connection, showView, _syncLockRepository);
        }

        /// <summary>
        /// Same shape as the reporting sync above, but for company parameters.
        /// </summary>
        public IActivity GetCompanyParametersSyncActivity(IConnection connection, Action<object> showView)
        {
            return new CompanyParametersSyncActivity(_syncService, connection, showView, _syncLockRepository);
        }

        /// <summary>
        /// Reporting send sync across all connections, using the data facade to enumerate them
        /// instead of taking a connection.
        /// </summary>
        public IForCompanyActivity GetReportingSendSyncActivity() {
            return new ReportingSendSyncForAllActivity(_dalFacade, _uowService, _syncService, _syncLockRepository);
        }       

        /// <summary>
        /// Receive-direction counterpart of GetReportingSendSyncActivity.
        /// </summary>
        public IForCompanyActivity GetReportingReceiveSyncActivity() {
            return new ReportingReceiveSyncForAllActivity(_dalFacade, _uowService, _syncService, _syncLockRepository);
        }

        /// <summary>
        /// Contractor sync across all connections; showView is handed on for the activity to show
        /// its views.
        /// </summary>
        public IForCompanyActivity GetSyncContractorsActivity(Action<object> showView) {
            return new ContractorsSyncForAllActivity(_dalFacade, _uowService, _syncService, showView, _syncLockRepository);
        }

        /// <summary>
        /// Gives the combined background activity this factory and the settings service, so it
        /// obtains its sync and mail activities through the getters here.
        /// </summary>
        public IActivity GetBackgroundSyncAndMailActivity() {
            return new BackgroundSyncAndMailActivity(this, _settingsService);
        }

        /// <summary>
        /// Reporting send sync for one connection, without a view callback.
        /// </summary>
        public IActivity GetReportingSendSyncActivity(IConnection connection) {
            return new ReportingSendSyncForConnectionActivity(_syncService, connection, _syncLockRepository);
        }

        public IActivity GetContractorRemoveActivity(IContractingParty contractor)
        {
            // The remove activity gets a builder for reject-invite activities; each time it calls
            // that builder, GetContractorRejectInviteActivity runs and so also builds a send-mode
            // mail activity for the given connection.
            return new ContractorRemoveActivity(_uowService, _dalFacade, _counterAgentWcfService, (c, connection) => GetContractorRejectInviteActivity(c, connection), contractor);
        }

        /// <summary>
        /// Builds a contractor invitation followed by a mail send for the same connection, so the
        /// generated invitation can be sent in the same run.
        /// </summary>
        public virtual IActivity GetContractorInviteActivity(IContractingParty contractor, IConnection connection) {
            // Signing builder of the same form as in GetCreateGroupEchangeActivity.
            Func<IDocumentExchange, X509Certificate2, IActivity> sign = (ex, cert) => new SignDocumentExchangeActivity(ex, cert, _dalFacade, _packFileService);
            // The message builder fixes the test flag to false, unlike the group exchange path
            // where the caller supplies it.
            Func<IDocumentExchange, IActivity> createMessage = ex => new CreateMessageActivity(ex, _packagingService, _dalFacade, _counterAgentWcfService, false);
            // Despite the variable name, this is a composite mail activity in Send mode for this
            // connection, initiated by the user, built through GetMailActivityBy, so it contains
            // one send activity.
            IActivity specopUpdateActivity = this.GetMailActivityBy(connection, MailExchangeMode.Send, MailExchangeInitiator.User);
            // The invite activity gets the exchange factory and user-processing factory together
            // with the two builders, so it can create, sign and package the invitation exchange
            // itself.
            var invite = new ContractorInviteActivity(_uowService, _dalFacade, _exchangesFactory, _exchangeUserProcessingFactory, sign, createMessage, contractor, connection);
            // The invite is passed first and the mail send second.
            return new CompoundActivity(invite, specopUpdateActivity);
        }

        /// <summary>
        /// Re-invite pairs the re-invite activity with the same Send-mode mail activity; it needs
        /// no signing or message builders.
        /// </summary>
        public virtual IActivity GetContractorReInviteActivity(IContractingParty contractor, IConnection connection) {
            IActivity specopUpdateActivity = this.GetMailActivityBy(connection, MailExchangeMode.Send, MailExchangeInitiator.User);
            var invite = new ContractorReInviteActivity(_uowService, _dalFacade, _exchangeUserProcessingFactory, connection, contractor);
            return new CompoundActivity(invite, specopUpdateActivity);
        }

        /// <summary>
        /// Reject-invite uses the same pairing; GetContractorRemoveActivity reaches this method
        /// through its builder.
        /// </summary>
        public virtual IActivity GetContractorRejectInviteActivity(IContractingParty contractor, IConnection connection) {
            IActivity specopUpdateActivity = this.GetMailActivityBy(connection, MailExchangeMode.Send, MailExchangeInitiator.User);
            var invite = new ContractorRejectInviteActivity(_uowService, _dalFacade, _exchangeUserProcessingFactory, connection, contractor);
            return new CompoundActivity(invite, specopUpdateActivity);
        }

        /// <summary>
        /// Unloads documents matching the query to the given path through the file service.
        /// </summary>
        public virtual IActivity GetUnloadTransactionsActivity(EdoDocumentQueryParam query, string path) {
            return new UnloadTransactionsActivity(_dalFacade, _uowService, query, _fileService, path);
        }

        /// <summary>
        /// Company-wide removal of stored company data, given only data access, the unit of work
        /// and the logger.
        /// </summary>
        public virtual IForCompanyActivity GetRemoveCompanyDataActivity()
        {
            return new RemoveCompanyDataActivity(_dalFacade, _uowService, _logger);
        }

        /// <summary>
        /// Fills document parameters using the document summary service, the only activity here
        /// that takes it.
        /// </summary>
        public virtual IActivity GetFillDocsParamsActivity()
        {
            return new FillDocsParamsActivity(_dalFacade, _uowService, _documentSummaryService, _logger);
        }


    }
}
