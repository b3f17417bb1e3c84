/*
 * Overrides factory methods of TaxActivitiesSet so that demo mode builds simulated activities in
 * place of the real ones. Each override creates a new activity instance on every call and wires it
 * from dependencies the base set already holds, such as the unit of work service, the data facade,
 * the event aggregator and the statistics repository. The only state this class adds is the demo
 * transaction service, which it stores at construction and hands to the mail-processing
 * activities. Callers go through the same methods as for the base set, so demo and real mode
 * differ only in which set is registered.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.LogicLayerDemo.Activities;
using LANBEREL.Tax.LogicLayerDemo.Services;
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
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.FormInfrastructure.Forms;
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
using LANBEREL.Tax.Module.Activities;
using LANBEREL.Tax.Module.Factories;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.Tax.Transport;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.ActivitiesDemo
{
    /// <summary>
    /// Demo-mode activity set. It replaces mail, sending, import, update and migration activities
    /// with simulated ones, and every other activity comes from TaxActivitiesSet.
    /// </summary>
    public class TaxActivitiesDemoSet : TaxActivitiesSet
    {
        #region Constructor

        /// <summary>
        /// Assigned only in the constructor. Read by GetMailProcessAllActivity and
        /// GetMailProcessDirectlyActivity, so it must be set before either of them is called.
        /// </summary>
        protected ITransactionDemoService _transactionService;

        /// <summary>
        /// Every parameter except transactionService is forwarded to the base constructor in the
        /// same order. A dependency added to the base constructor must be added here too, at the
        /// matching position. formFacade and schemasFacade share one type, so swapping them would
        /// still compile.
        /// </summary>
        public TaxActivitiesDemoSet(ITaxUoWService uowService, ITaxDalFacade dalFacade, IEventAggregator eventAggregator, ITransportLayerFacade repFacade,
            IMailExchangeLockRepository mailExchangeLockService, IApplicationSettingsService appSettings,
            ITaxSettingsService settings, ILoggerFacade logger, ISearchParamEngineService searchService,
            IFormSchemasFacade formFacade, ITaxTalmetraService talmetraService, ICameralCheckService cameralService,
            IHostContentFactory hostFactory, IRegionManager regionManager,
            IMailClientFactory mailClientFactory, IRegisterSessionService registerSessionService,
            ITaxReportingStatisticRepository reportingStatisctic, INotifyIconBuilderFactory notifierFactory,
            ITransactionDemoService transactionService, IInfrastructureActivitiesSet infrastructureActivities,
            IReportingDataManageService reportingDataManageService, IDocumentCopyBuilder documentCopyBuilder,
            IVariableResources varRes, IApplicationState appState, IAttachmentsService attachmentsService,
            IAutoCreationBuilderFactory autoCreationFactory, ITaxSyncService syncService,
            ISyncLockRepository syncLockRepository, IWcfFactory wcfFactory,
            ISerializableDictionaryService dictionaryService, IDocumentSaveService saveService,
            IFormSchemasFacade schemasFacade, IDocInfrastructureStatusService docStatusService,
            IInfrastructureUoWService uowInfrastructureService, IInfrastructureDalFacade infrastructureDalFacade,
            IDocumentBusinessValidationService documentValidationService,
            ITaxViewFactory viewFactory, IGniAnswerUploaderFactory uploaderFactory,
            IFileNameTransformsFactory fileNameTransforms, IProcurationService procurationService,
            IDocumentInfoFactory docInfoFactory, IDocumentTransformFactory documentTransformFactory,
            IWindowsIdentifyService windowsIdentifyService, IDictionaryRepository dicRep,
            ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate, IUserHistoryService userHistoryService,
            IContentTypeService contentTypeService, ICertificateInstaller certificateInstaller,
            IFileService fileService, IDialogService dialogService, ICryptoService cryptoService,
            ISendDocumentsBuilderFactory sendDocumentsBuilderFactory, IDispatcherService dispatcherService,
            ITaxDocumentExporter taxDocumentExporter, ITaxPrintFacade printFacade,
            IDocumentParamsCatalogFactory paramsCatalogFactory)
            : base(uowService, dalFacade, eventAggregator, repFacade,
                mailExchangeLockService, appSettings,
                settings, logger, searchService, formFacade, talmetraService, cameralService, hostFactory,
                regionManager, mailClientFactory, registerSessionService, reportingStatisctic,
                notifierFactory, infrastructureActivities, reportingDataManageService, documentCopyBuilder,
                varRes, appState, attachmentsService, autoCreationFactory, syncService, syncLockRepository,
                wcfFactory,
                dictionaryService, saveService, schemasFacade, docStatusService, uowInfrastructureService,
                infrastructureDalFacade,
                documentValidationService, viewFactory, uploaderFactory, fileNameTransforms, procurationService,
                docInfoFactory,
                documentTransformFactory, windowsIdentifyService, dicRep, checkNeedRereleaseCertificate,
                userHistoryService, contentTypeService, certificateInstaller,
                fileService, dialogService, cryptoService, sendDocumentsBuilderFactory, dispatcherService,
                taxDocumentExporter, printFacade, paramsCatalogFactory)
        {
            // Kept only for the demo mail-processing activities, which need it. The base set does
            // not receive it.
            _transactionService = transactionService;
        }

        #endregion

        public override IActivity GetNdsGroupImportActivity(IEnumerable<string> documentsPathes, Func<IEnumerable<ICompany>, ICompany> chooseCompanyFunc)
        {
            // The group VAT import does nothing in demo mode. The returned activity finishes at
            // once without touching the documents or asking for a company.
            return new ActionActivity((p, isHalted) => { });
        }

        /// <summary>
        /// A new demo activity is built per call, bound to the given connection and signed
        /// documents. Completion is reported through the event aggregator and the statistics
        /// repository taken from the base set.
        /// </summary>
        public override IDocumentSendActivity GetExpressSendActivity(IConnection connection,
            IList<IDocumentWithSign> documentsWithSign, Func<string, bool> showConfirmFunc)
        {
            // The confirmation callback is ignored, so a demo express send never asks the user.
            return new ExpressExchangeDemoActivity(connection, _uowService, _dalFacade, documentsWithSign,
                _eventAggregator, _reportingStatisctic);
        }

        /// <summary>
        /// Sending covers all companies and needs no connection argument, so the demo activity is
        /// built only from base-set services.
        /// </summary>
        public override IMailSendForCompanyActivity GetMailSendAllActivity()
        {
            // Unlike the processing activities, sending gets no transaction service, only the
            // facade, the unit of work service, the events and the statistics.
            return new MailSendAllDemoActivity(_dalFacade, _uowService, _eventAggregator, _reportingStatisctic);
        }

        /// <summary>
        /// Processing for all companies is one of the two places that need the demo transaction
        /// service. Here it sits next to the statistics repository.
        /// </summary>
        public override IForCompanyActivity GetMailProcessAllActivity()
        {
            // The argument order differs from the send activity: the unit of work service comes
            // before the facade here.
            return new MailProcessAllDemoActivity(_uowService, _dalFacade, _reportingStatisctic,
                _transactionService);
        }

        /// <summary>
        /// Receiving for all companies needs neither statistics nor the transaction service. It
        /// gets only the facade, the unit of work service and the event aggregator.
        /// </summary>
        public override IMailReceiveForCompanyActivity GetMailReceiveAllActivity()
        {
            return new MailReceiveAllDemoActivity(_dalFacade, _uowService, _eventAggregator);
        }

        /// <summary>
        /// Unlike the all-companies version, this one is limited to a single connection.
        /// </summary>
        public override IActivity GetMailProcessDirectlyActivity(IConnection connection,
            IEnumerable<IMessage> messagesToProcess)
        {
            // Processes only the given connection. The message list is not passed on, so the demo
            // activity decides for itself what to process.
            return new MailProcessDemoActivity(_uowService, _dalFacade,
                new List<IConnection> {connection}, _reportingStatisctic,
                _transactionService);
        }

        /// <summary>
        /// The completion event is passed through unchanged. Whatever the background activity
        /// raises on it reaches the same subscribers as in real mode.
        /// </summary>
        public override IActivity GetMailBackgroundActivity(
            Microsoft.Practices.Prism.Events.CompositePresentationEvent<IConnection> mailCompleteEvent)
        {
            // The set passes itself in, so the background activity can get other activities from
            // it, and those are the demo versions again.
            return new MailBackgroundDemoActivity(_dalFacade, _uowService,
                mailCompleteEvent, _settings, _eventAggregator,
                _reportingStatisctic, this);
        }

        /// <summary>
        /// Each of the three demo update activities receives only the update mode and none of the
        /// base-set services.
        /// </summary>
        public override IUpdateActivity GetUpdateCertificatesActivity(LANBEREL.Repository.Enums.UpdateMode mode)
        {
            // A new instance per call, so a mode chosen for one update does not carry over to the
            // next.
            return new UpdateCertificatesDemoActivity(mode);
        }

        /// <summary>
        /// Same pattern as the certificate update: the mode is the only input.
        /// </summary>
        public override IUpdateActivity GetUpdatePostServerActivity(LANBEREL.Repository.Enums.UpdateMode mode)
        {
            return new UpdatePostServerDemoActivity(mode);
        }

        public override IUpdateActivity GetUpdateTemplatesActivity(LANBEREL.Repository.Enums.UpdateMode mode,
            string templatesDir, string cacheFile)
        {
            // The templates directory and cache file are ignored. The demo update only receives
            // the mode.
            return new UpdateTemplatesDemoActivity(mode);
        }

        /// <summary>
        /// Demo migration is built from just the logger and the application settings. Other
        /// base-set services, such as the facades and the unit of work services, are not passed to
        /// it.
        /// </summary>
        public override IExternalMigrationActivity GetExternalMigrationActivity()
        {
            return new TaxExternalMigrationActivityDemo(_logger, _appSettings);
        }
    }
}
