/*
 * Builds the activity objects the module runs: mail receive and send, background and reporting
 * synchronization, directory and connection updates, and document import, check, copy, view and
 * removal. Every builder wires a new activity with services stored once by the constructor, so
 * separate calls never share an activity instance, only those services. Several builders pass this
 * set into the activity, so the nested activities it obtains come from the same instance and from
 * any overrides of the virtual builders. The mail builders wrap a post-server-settings update and
 * a department update into one CompoundActivity. Express send is the most involved builder: it
 * hands its activity factory delegates, including a contact chooser that shows a dialog on the UI
 * thread and blocks the calling thread until the dialog reports back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GostCryptography.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.Crypto;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.FormInfrastructure.Parsing;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Service;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling;
using LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
using LANBEREL.Pfr.LogicLayer.Mail;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.Synchronization;
using LANBEREL.Pfr.LogicLayer.Utility;
using LANBEREL.Pfr.LogicLayer.WorkWithDocuments;
using LANBEREL.Pfr.Module.Activities;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;


namespace LANBEREL.Pfr.Module.Activities
{
    /// <summary>
    /// Контейнер, который реализует доступ к бизнес-процессам
    /// </summary>
    public class PfrActivitiesSet : IPfrActivitiesSet
    {
        // Параметры поумолчанию, Сервисы
        protected IMailClientFactory _mailClientFactory;
        /// <summary>
        /// These protected services, down to _checkNeedUpdateCsp, are visible to subclasses that
        /// override the virtual builders. This class itself assigns them only in the constructor.
        /// </summary>
        protected IPfrDalFacade _dalFacade;
        protected IMailExchangeLockRepository _mailLockService;
        protected IPfrUoWService _uowService;
        protected IPfrTransportService _transportService;
        protected ICryptoService _cryptoService;
        protected ITransactionMimeBuilderFactory _mimeBuilderFactory;
        protected IEventAggregator _eventAggregator;
        protected IMessageHandleService _messagehandleService;
        protected IPackValidationService _packValidationService;
        protected IExchangeBuilderFactory _exchangeBuilderFactory;
        protected IDocumentCheckService _documentCheckService;
        protected IDocumentParsingService _parsingSvc;
        protected IDocumentInfoFactory _documentInfoFactory;
        protected IDocumentTransformFactory _docTransformFactory;
        protected IApplicationSettingsService _appSettingsService;
        protected IRegisterSessionService _registerSessionService;
        protected IPfrSettingsService _settingsService;
        protected ILoggerFacade _logger;
        protected IPfrReportingStatisticRepository _reportingStatistic;
        protected INotifyIconBuilderFactory _notifierFactory;
        protected IInfrastructureActivitiesSet _infrastructureActivities;
        protected IPfrSyncService _syncService;
        protected ISyncLockRepository _syncLockRepository;
        protected IWcfFactory _wcfFactory;
        protected IRegionManager _regionManager;
        protected IDocumentStatusDetector _statusDetector;
        protected IPfrFormInfoRepository _formRepository;
        protected ICheckNeedUpdateCsp _checkNeedUpdateCsp;
        /// <summary>
        /// Used only by the department and post-server-settings update builders. The infrastructure
        /// DAL facade is read at build time there, for its UpdateLockRepository.
        /// </summary>
        private IInfrastructureUoWService _uowInfrastructureService;
        private IInfrastructureDalFacade _infrastructureDalFacade;
        private readonly IDocumentsSyncFacade _docSyncFacade;
        private readonly IPfrDepartmentUpdater _departmentUpdater;
        private readonly ICryptInfoFactory _cryptInfoFactory;
        private readonly IWindowsIdentifyService _identityService;
        private readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
        protected readonly IGostCryptoService _gostCryptoService;
        protected readonly IHostContentFactory _hostContentFactory;
        protected readonly IDispatcherService _dispatcherService;
        protected readonly IUserHistoryService _userHistoryService;
        protected readonly ICertificateInstaller _certificateInstaller;

        /// <summary>
        /// Each argument is stored as given, with no checks. A null dependency only surfaces when a
        /// builder that uses it runs; for example, a null infrastructureDalFacade throws as soon as
        /// GetUpdateDepartmentsActivity or GetUpdatePostServerSettingsActivity is called.
        /// </summary>
        public PfrActivitiesSet(
            IMailClientFactory mailClientFactory,
            IPfrDalFacade dalFacade,
            IMailExchangeLockRepository mailLockService,
            IPfrUoWService uowService,
            IPfrTransportService transportService,
            ICryptoService cryptoService,
            ITransactionMimeBuilderFactory mimeBuilderFactory,
            IEventAggregator eventAggregator,
            IMessageHandleService messagehandleService,
            IPackValidationService packValidationService,
            IExchangeBuilderFactory exchangeBuilderFactory,
            IDocumentCheckService documentCheckService,
            IDocumentParsingService parsingSvc,
            IDocumentInfoFactory documentInfoFactory,
            IDocumentTransformFactory docTransformFactory,
            IApplicationSettingsService appSettingsService,
            IRegisterSessionService registerSessionService,
            IPfrSettingsService settingsService,
            ILoggerFacade logger,
            IPfrReportingStatisticRepository reportingStatistic,
            INotifyIconBuilderFactory notifierFactory,
            IInfrastructureActivitiesSet infrastructureActivities,
            IPfrSyncService syncService,
            ISyncLockRepository syncLockRepository,
            IWcfFactory wcfFactory,
            IRegionManager regionManager,
            IDocumentStatusDetector statusDetector,
            IPfrFormInfoRepository formRepository,
            IInfrastructureUoWService uowInfrastructureService,
            IInfrastructureDalFacade infrastructureDalFacade,
            IDocumentsSyncFacade docSyncFacade,
            IPfrDepartmentUpdater departmentUpdater,
            ICheckNeedUpdateCsp checkNeedUpdateCsp,
            ICryptInfoFactory cryptInfoFactory,
            IWindowsIdentifyService identityService,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate,
            IGostCryptoService gostCryptoService,
            IHostContentFactory hostContentFactory,
            IDispatcherService dispatcherService,
            IUserHistoryService userHistoryService,
            ICertificateInstaller certificateInstaller
            )
        {
            _mailClientFactory = mailClientFactory;
            _dalFacade = dalFacade;
            _mailLockService = mailLockService;
            _uowService = uowService;
            _transportService = transportService;
            _cryptoService = cryptoService;
            _mimeBuilderFactory = mimeBuilderFactory;
            _eventAggregator = eventAggregator;
            _messagehandleService = messagehandleService;
            _packValidationService = packValidationService;
            _exchangeBuilderFactory = exchangeBuilderFactory;
            _documentCheckService = documentCheckService;
            _parsingSvc = parsingSvc;
            _documentInfoFactory = documentInfoFactory;
            _docTransformFactory = docTransformFactory;
            _appSettingsService = appSettingsService;
            _registerSessionService = registerSessionService;
            _settingsService = settingsService;
            _logger = logger;
            _reportingStatistic = reportingStatistic;
            _notifierFactory = notifierFactory;
            _infrastructureActivities = infrastructureActivities;
            _syncService = syncService;
            _syncLockRepository = syncLockRepository;
            _wcfFactory = wcfFactory;
            _regionManager = regionManager;
            _statusDetector = statusDetector;
            _formRepository = formRepository;
            _uowInfrastructureService = uowInfrastructureService;
            _infrastructureDalFacade = infrastructureDalFacade;
            _docSyncFacade = docSyncFacade;
            _departmentUpdater = departmentUpdater;
            _checkNeedUpdateCsp = checkNeedUpdateCsp;
            _cryptInfoFactory = cryptInfoFactory;
            _identityService = identityService;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _gostCryptoService = gostCryptoService;
            _hostContentFactory = hostContentFactory;
            _dispatcherService = dispatcherService;
            _userHistoryService = userHistoryService;
            _certificateInstaller = certificateInstaller;
        }

        /// <summary>
        /// Активность для синхронизации справочников и отправки-получения документов в фоне
        /// </summary>
        public virtual IActivity GetReportingSendReceiveSyncActivity(IConnection connection)
        {
            // The same _syncLockRepository instance is passed to every sync activity built here:
            // this one, receive, send, company parameters and the express-send sync. They
            // therefore all work against one lock repository.
            return new ReportingSendReceiveSyncActivity(_syncService, connection, _syncLockRepository);
        }

        /// <summary>
        /// Возвращает активность для получения документов
        /// </summary>
        public IForCompanyActivity GetReportingReceiveSyncActivity()
        {
            // Not bound to a connection. Unlike the connection-based sync builders, it gets the
            // DAL facade and unit-of-work service instead.
            return new ReportingReceiveSyncActivity(_syncService, _dalFacade, _uowService, _syncLockRepository);
        }

        /// <summary>
        /// Возвращает активность для отправки документов
        /// </summary>
        public IForCompanyActivity GetReportingSendSyncActivity()
        {
            return new ReportingSendSyncActivity(_syncService,_dalFacade,_uowService,_syncLockRepository);
        }

        /// <summary>
        /// Возвращает активность для фоновой синхронизации и отправки-получения почты
        /// </summary>
        public IActivity GetBackgroundSyncAndMailActivity()
        {
            // Passes this set in, so the background activity uses these builders, and any
            // overrides, for its nested work.
            return new BackgroundSyncAndMailActivity(this, _settingsService);
        }

        /// <summary>
        /// Возвращает активность для синхронизации справочников
        /// </summary>
        public virtual IActivity GetCompanyParametersSyncActivity(IConnection connection)
        {
            return new CompanyParametersSyncActivity(_syncService, connection, _syncLockRepository);

        }

        /// <summary>
        /// Возвращает активность для экспресс-отправки документов
        /// </summary>
        public virtual IExpressSendActivity GetExpressSendActivity(IDocumentExchange exchange, IConnection connection)
        {
            // Nothing is created here. ExpressSendActivity calls this delegate with its own halt
            // check, and each call yields a new sync activity bound to this connection.
            Func<Func<bool>, IActivity> reportingSyncFactory =
               getIsHalted => new ReportingSendSyncForConnectionActivity(_syncService, connection, getIsHalted, _syncLockRepository);

            // The connection is read only when the delegate is invoked, not when it is built. The
            // main department always comes first; the additional one is appended only if it is
            // non-null. For example, a connection with only a main department yields a one-element
            // list.
            Func<IEnumerable<IPFRDepartment>> getDepartmentsToUpdateFunc =
                () =>
                    {
                        var departments = new List<IPFRDepartment> { connection.MainPfrDepartment };
                        if (connection.AdditionalPfrDepartment != null)
                        {
                            departments.Add(connection.AdditionalPfrDepartment);
                        }
                        return departments;
                    };

            // Unlike the delegates, these three update activities are built eagerly, in this
            // order: post-server settings, this connection, then only the departments chosen by
            // the selector above.
            var updateActivities = new CompoundActivity(
                true,
                GetUpdatePostServerSettingsActivity(UpdateMode.Update),
                GetUpdateConnectionActivity(connection, UpdateMode.Update),
                GetUpdateDepartmentsActivity(UpdateMode.Update, getDepartmentsToUpdateFunc)
            );


            // Each exchange passed in gets its own signing and encryption activity. The signer
            // role is fixed to AbonentRepresentative for express sending.
            Func<IDocumentExchange, IActivity> signAndCryptActivityFactory =
                ex => new SignAndCryptActivity(
                    ex,
                    SignerRole.AbonentRepresentative,
                    connection,
                    _transportService,
                    _mimeBuilderFactory,
                    _gostCryptoService,
                    _eventAggregator
                    );

            // Goes through the virtual GetSendActivity with background left at false, so an
            // override of that builder also changes express sending.
            Func<IDocumentExchange, IActivity> sendActivityFactory =
               ex => GetSendActivity(ex, connection);

            // Built eagerly for the connection's company, before express send starts.
            var checkExistPaidPackageIfNeededActivity =
                _infrastructureActivities.GetCheckExistPaidPackagesActivity(connection.Company);

            // Runs on the caller's thread, but the dialog setup is marshalled to the UI thread.
            // The next step reads viewModel right away, so this relies on ExecuteInUIThread having
            // run its lambda by the time it returns; otherwise viewModel would still be null at
            // Setup.
            Func<TORDALOR.Utility.Misc.Tuple<OperationStatus, IDocumentExchange>> chooseContactActivityFactory =
                () =>
                    {
                        IPfrSendStatementViewModel viewModel = null;
                        // Order matters: the host is created, published as a modal dialog,
                        // navigated to the send-statement view, and only then is the view model
                        // taken from the host's region.
                        _dispatcherService.ExecuteInUIThread(() => {
                            var host = _hostContentFactory.CreateHost();
                            _eventAggregator.GetEvent<ShowModalDialogEvent>().Publish(host);
                            _regionManager.RequestNavigate(host.RegionName, ViewNames.PfrSendStatementView);
                            viewModel = _regionManager.GetViewModel<IPfrSendStatementViewModel>(host.RegionName);
                        });
                        // Starts unsignaled. WaitOne below has no timeout, so the calling thread
                        // stays blocked until the view model's callback calls Set.
                        var waiter = new System.Threading.AutoResetEvent(false);
                        OperationStatus result = null;
                        IDocumentExchange newExchange = null;
                        // The callback captures the status and exchange reported by the dialog
                        // before releasing the waiter, so both are assigned before WaitOne
                        // returns.
                        viewModel.Setup((status, ex) =>
                        {
                            result = status;
                            newExchange = ex;
                            waiter.Set();
                        }, connection);

                        waiter.WaitOne();

                        // The pair holds whatever the callback reported; either value is null if
                        // the callback passed null.
                        return new TORDALOR.Utility.Misc.Tuple<OperationStatus, IDocumentExchange>(result, newExchange);
                    };

            // ExpressSendActivity gets factories rather than ready activities for sync, signing,
            // sending and contact choice. It decides when, and whether, to create them, while the
            // update and paid-package check activities already exist.
            return new ExpressSendActivity(
                exchange,
                connection,
                _dalFacade,
                _uowService,
                _transportService,
                _cryptoService,
                _mimeBuilderFactory,
                _reportingStatistic,
                reportingSyncFactory,
                updateActivities, 
                signAndCryptActivityFactory,
                sendActivityFactory,
                checkExistPaidPackageIfNeededActivity,
                _checkNeedUpdateCsp,
                _cryptInfoFactory,
                _logger,
                _checkNeedRereleaseCertificate,
                _wcfFactory,
                _settingsService,
                _userHistoryService,
                chooseContactActivityFactory);
        }

        /// <summary>
        /// Возвращает активность для приема почты по подключению
        /// </summary>
        public virtual IMailReceiveActivity GetReceiveActivity(IConnection connection, bool background = false)
        {
            // Before receiving, post server settings are refreshed and then all departments, in
            // this order, in Update mode.
            var updatePostServeActivivty = GetUpdatePostServerSettingsActivity(UpdateMode.Update);
            var updateDepActivivty = GetUpdateDepartmentsActivity(UpdateMode.Update);
            // The background flag is passed through unchanged. The two update activities run as
            // one compound step built with the two-argument constructor.
            return new MailReceiveActivity(
                connection,
                _dalFacade,
                _mailLockService,
                _mailClientFactory,
                _registerSessionService,
                _logger,
                _eventAggregator,
                new CompoundActivity(updatePostServeActivivty, updateDepActivivty),
                background
                );
        }

        /// <summary>
        /// Возвращает активность для отправки почты по подключению
        /// </summary>
        public virtual IActivity GetSendActivity(IDocumentExchange exchange, IConnection connection, bool background = false)
        {
            // Same update pair as the receive builder. Each call creates fresh instances, so
            // concurrent send activities do not share update state.
            IUpdateActivity updatePostServeActivivty = GetUpdatePostServerSettingsActivity(UpdateMode.Update);
            IUpdateActivity updateDepActivivty = GetUpdateDepartmentsActivity(UpdateMode.Update);
            // Unlike the receive activity, this one gets no event aggregator.
            return new MailSendActivity(
                exchange,
                connection,
                _dalFacade,
                _mailLockService,
                _mailClientFactory,
                _registerSessionService,
                _logger,
                new CompoundActivity(updatePostServeActivivty, updateDepActivivty),
                background
                );
        }

        /// <summary>
        /// Возвращает активность для фоновой отправки-получения почты
        /// </summary>
        public virtual IActivity GetMailBackgroundActivity()
        {
            // Receives this set, so the per-connection activities it needs come from the same
            // builders and their overrides.
            return new MailBackgroundActivity(
                _dalFacade,
                _uowService,
                _messagehandleService,
                this,
                _appSettingsService,
                _eventAggregator,
                _registerSessionService,
                _logger,
                _notifierFactory);
        }

        /// <summary>
        /// Возвращает активность для отправки-получения почты по всем подключениям
        /// </summary>
        public virtual IForCompanyActivity GetMailReceiveAndSendActivity()
        {
            // The update pair is built once per call and handed to the activity as a single
            // compound step.
            IUpdateActivity updatePostServeActivivty = GetUpdatePostServerSettingsActivity(UpdateMode.Update);
            IUpdateActivity updateDepActivivty = GetUpdateDepartmentsActivity(UpdateMode.Update);
            // Passes this set for nested activities. The false argument is forwarded as given.
            return new MailReceiveAndSendActivity(
                _logger,
                _dalFacade,
                _uowService,
                _settingsService,
                _eventAggregator,
                _registerSessionService,
                this,
                _messagehandleService,
                false,
                new CompoundActivity(updatePostServeActivivty, updateDepActivivty));
        }

        public virtual IForCompanyActivity GetUpdateRepresentedActivity()
        {
            // Built with the WCF factory and settings service along with the DAL, so it can fetch
            // data remotely and save it; it also publishes through the event aggregator it is
            // given.
            return new UpdateRepresentedActivity(
                _wcfFactory,
                _settingsService,
                _uowService,
                _dalFacade,
                _logger,
                _eventAggregator);
        }

        public virtual IForCompanyActivity GetNameMemberActivity()
        {
            // The false argument is forwarded as given.
            return new NameMemberActivity(
               _dalFacade,
               _uowService,
               false);
        }

        /// <summary>
        /// Возвращает активность проверки писем на сервере
        /// </summary>
        public virtual ICheckNewMailActivity GetCheckActivity(IConnection connection, CheckMailMode mode, bool needLogCheckNew = true)
        {
            // Pure pass-through of the connection, the mode and the logging flag, which defaults
            // to true.
            return new MailCheckActivity(
                connection,
                _mailClientFactory,
                mode,
                needLogCheckNew);
        }

        /// <summary>
        /// Возвращает активность проверки документов как пакета
        /// </summary>
        public virtual IDocumentCheckActivity GetCheckDocumentsAsPackageActivity(IEnumerable<IDocumentInfo> documents, Func<string, UserDialogResult> userConfirm)
        {
            // userConfirm is handed in so the activity can ask the user a question and act on the
            // UserDialogResult.
            return new CheckDocumentsAsPackageActivity(
                documents,
                _packValidationService,
                userConfirm,
                _dalFacade,
                _uowService);
        }

        /// <summary>
        /// Возвращает активность импорта документов в экспорт
        /// </summary>
        public virtual IImportExchangeActivity GetImportExchangeActivity(IConnection connection, IEnumerable<IDocumentInfo> documents, Action<IPFRCheckable> showCheckResults)
        {
            // One matching document decides for the whole batch. If any document's PFRDocumentType
            // appears among InformationCollectionForm.Items, all documents go to the
            // information-collection variant; for example, three documents with one match all take
            // that path. An empty sequence makes Any false and selects the plain
            // ImportExchangeActivity.
            if (documents.Any(t => InformationCollectionForm.Items.Any(s=> s.DocumentType == t.PFRDocumentType)) )
            {
                // This variant also gets the document info factory and the parsing service, on top
                // of everything the plain import receives.
                return new InformationCollectionFormImportExchangeActivity(
                    connection,
                    documents,
                    this,
                    _exchangeBuilderFactory,
                    _packValidationService,
                    _uowService,
                    _dalFacade,
                    _eventAggregator,
                    _documentCheckService,
                    showCheckResults,
                    _reportingStatistic,
                    _checkNeedUpdateCsp,
                    _logger,
                    _userHistoryService,
                    _documentInfoFactory,
                    _parsingSvc
                    );
            }

            // Plain import path: the same arguments as above, without the document info factory or
            // parsing service.
            return new ImportExchangeActivity(
                connection,
                documents,
                this,
                _exchangeBuilderFactory,
                _packValidationService,
                _uowService,
                _dalFacade,
                _eventAggregator,
                _documentCheckService,
                showCheckResults,
                _reportingStatistic,
                _checkNeedUpdateCsp,
                _logger,
                _userHistoryService);
        }

        /// <summary>
        /// Возвращает активность для импорта файлов
        /// </summary>
        public virtual IImportFileActivity GetImportFileActivity(string[] files)
        {
            // The files array is passed as given. It gets the parsing service and the document
            // info factory to turn files into document infos.
            return new ImportFileActivity(
                files,
                _parsingSvc,
                _documentInfoFactory,
                _dalFacade,
                _uowService
                );
        }

        /// <summary>
        /// Возвращает активность отправки-получения почты по нескольким подключениям
        /// </summary>
        public virtual IActivity GetMailSomeActivity(IEnumerable<IProcessingQueueItem> items)
        {

            // Same post-server-settings and department update pair as the other mail builders, run
            // before the queued items.
            IUpdateActivity updatePostServeActivivty = GetUpdatePostServerSettingsActivity(UpdateMode.Update);
            IUpdateActivity updateDepActivivty = GetUpdateDepartmentsActivity(UpdateMode.Update);
            return new MailSomeActivity(
                items,
                _dalFacade,
                _messagehandleService,
                _uowService,
                new CompoundActivity(updatePostServeActivivty, updateDepActivivty)
                );
        }

        /// <summary>
        /// Возвращает активность для создания нового экспорта из другого экспорта
        /// </summary>
        public virtual ICopyDocumentsActivity GetCopyDocumentsActivity(IDocumentExchange exchange, IConnection connection, bool saveAfterCopy = false)
        {
            // saveAfterCopy defaults to false. It also gets the transform factory and the
            // documents sync facade, which the other document builders do not.
            return new CopyDocumentsActivity(
                exchange,
                connection,
                _dalFacade,
                _exchangeBuilderFactory,
                _uowService,
                _parsingSvc,
                _documentInfoFactory,
                _docTransformFactory,
                _reportingStatistic,
                _docSyncFacade,
                _userHistoryService,
                saveAfterCopy);

        }
        /// <summary>
        /// Возвращает активность для удаления экспорта
        /// </summary>
        public virtual IActivity GetRemoveExchangeActivity(IDocumentExchange documentExchange, IConnection connection)
        {
            // Gets the reporting statistic repository and the user history service along with the
            // DAL.
            return new RemoveExchangeActivity(
                documentExchange,
                _dalFacade,
                _uowService,
                _reportingStatistic,
                connection,
                _userHistoryService);
        }

        /// <summary>
        /// Unlike its siblings, this builder's name has no Get prefix. It forwards the mode with
        /// the settings service and WCF factory.
        /// </summary>
        public virtual IPfrCheckXmlUpdateActivity CheckXmlUpDateActivity(UpdateMode Updatemode)
        {
            return new CheckXmlUpdateActivity( Updatemode,  _settingsService,  _wcfFactory);
        }
        /// <summary>
        /// Активность обновления справочников подразделений Пфр
        /// </summary>
        public virtual IUpdateActivity GetUpdateDepartmentsActivity(UpdateMode mode)
        {
            // Builds the activity without a department selector. Both overloads take the update
            // lock repository from the infrastructure DAL facade at call time.
            return new UpdatePfrDepartmentsActivity(
                mode, _settingsService, _dalFacade, 
                _uowService, 
                _wcfFactory, _uowInfrastructureService,
                _infrastructureDalFacade.Repositories.UpdateLockRepository,
                _departmentUpdater);
        }

        /// <summary>
        /// Overload with a department selector, which express send uses to limit the update to the
        /// connection's main and additional departments.
        /// </summary>
        public virtual IUpdateActivity GetUpdateDepartmentsActivity(UpdateMode mode, Func<IEnumerable<IPFRDepartment>> getDepartmentsToUpdateFunc)
        {
            return new UpdatePfrDepartmentsActivity(
                mode, _settingsService, _dalFacade,
                _uowService,
                _wcfFactory, _uowInfrastructureService,
                _infrastructureDalFacade.Repositories.UpdateLockRepository,
                _departmentUpdater,
                getDepartmentsToUpdateFunc
                );
        }

        /// <summary>
        /// Активность обновления справочника параметров с сервера обновлений (ServerSettings).
        /// </summary>
        public virtual IUpdateActivity GetUpdatePostServerSettingsActivity(UpdateMode mode)
        {
            // Also receives the certificate installer. Like the department update, it takes its
            // update lock repository from the infrastructure DAL facade.
            return new UpdatePostServerSettingsActivity(
                mode,
                _settingsService,
                _wcfFactory, 
                _uowInfrastructureService, _infrastructureDalFacade.Repositories.UpdateLockRepository,
                _uowService, _dalFacade,
                _certificateInstaller);
        }

        /// <summary>
        /// Возвращает активность проверки экспорта
        /// </summary>
        public IDocumentCheckActivity GetCheckExhangeActivity(IDocumentExchange exchange, Action<IPFRCheckable> action)
        {
            // The action receives the check results. It also gets the logger along with the DAL
            // and unit-of-work services.
            return new CheckExchangeActivity(
                exchange,
                _documentCheckService,
                action, _uowService, _dalFacade,
                _logger);
        }

        /// <summary>
        /// Возвращает активность импорта подключений для организации
        /// </summary>
        public IPfrConnectionImportActivity GetPfrConnectionImportActivity()
        {
            // Uses the WCF factory and settings service together with the DAL to import
            // connections.
            return new PfrConnectionImportActivity(
                _settingsService,
                _dalFacade,
                _uowService,
                _wcfFactory);
        }

        /// <summary>
        /// Активность импорта справочников из внешнего источника миграции
        /// </summary>
        public virtual IExternalMigrationActivity GetExternalMigrationActivity()
        {
            // Gets the application settings service along with the DAL and the reporting statistic
            // repository.
            return new PfrExternalMigrationActivity(_logger,_appSettingsService, _dalFacade, _uowService, _reportingStatistic);
        }

        public virtual IForCompanyActivity GetRemoveCompanyDataActivity()
        {
            return new RemoveCompanyDataActivity(_dalFacade, 
                                                _uowService, 
                                                _logger);
        }

        /// <summary>
        /// Активность просмотра экспорта
        /// </summary>
        public IDocumentViewActivity GetViewExchangeActivity(IDocumentExchange documentExchange)
        {
            // Receives the region manager, the status detector, the form repository and the
            // Windows identity service in addition to the DAL.
            return new ViewExchangeActivity(
                documentExchange,
                _eventAggregator,
                _dalFacade,
                _uowService,
                _regionManager,
                _statusDetector,
                _formRepository,
                _identityService);
        }
      
        public IUpdateActivity GetUpdateAllConnectionsActivity(UpdateMode updateMode)
        {
            // No connection list is passed here, unlike GetUpdateConnectionActivity below.
            return new UpdateConnectionsActivity(
                updateMode, _uowService, _dalFacade, _wcfFactory, _settingsService, _departmentUpdater);
        }

        public IUpdateActivity GetUpdateConnectionActivity(IConnection connection, UpdateMode updateMode)
        {
            // Wraps the single connection in a one-element array. A null connection therefore
            // becomes an array holding null rather than an empty list.
            return new UpdateConnectionsActivity(
                updateMode, _uowService, _dalFacade, _wcfFactory, _settingsService, _departmentUpdater, new[] { connection });
        }
    }
}
