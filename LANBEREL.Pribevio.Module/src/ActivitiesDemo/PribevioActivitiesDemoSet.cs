/*
 * Supplies a demo variant of the activity set: it subclasses the base set, forwards every
 * constructor dependency to it unchanged, and overrides the factory methods for sending, mail,
 * SEDO requests, updates and external migration. Each override builds a new demo activity on every
 * call, passing only those inherited fields that the activity's constructor asks for. Callers use
 * the base set's interface as usual, and whether an activity is a demo one depends only on which
 * method is called. Methods that are not overridden keep the base set's behaviour.
 */
using System;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer;
using LANBEREL.Pribevio.LogicLayer.DocumentExchanges;
using LANBEREL.Pribevio.LogicLayer.Entities.Document;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Entities.ProcessingQueueItem;
using LANBEREL.Pribevio.LogicLayer.Factories;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Synchronization;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.Pribevio.LogicLayer.Validators;
using LANBEREL.Pribevio.Module.Activities;
using LANBEREL.Pribevio.Module.Factories;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.PrintDocuments;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Services;
using Pribevio.FormInfrastructure.TALMETRA;
using TORDALOR.Utility.SOAP;
using GostCryptography.Services;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pribevio.ControlRelationships.Services;
using LANBEREL.Utility.WPF;
using LANBEREL.DictionaryRepository;
using System.Security.Policy;

namespace LANBEREL.Pribevio.Module.ActivitiesDemo
{
    /// <summary>
    /// Demo-mode activity set. It replaces sending, mail, update and migration activities with demo
    /// versions that take no real network or crypto part, and passes every dependency on to the
    /// base set unchanged.
    /// </summary>
    public class PribevioActivitiesDemoSet : PribevioActivitiesSet
	{
		/// <summary>
		/// The parameter order must match the base constructor exactly, because the arguments are
		/// forwarded positionally.
		/// </summary>
		public PribevioActivitiesDemoSet(IEventAggregator eventAggregator, IPribevioDalFacade dalFacade,
			IPribevioUoWService uowService, IDocumentExchangesFactory exchangeFactory,
			ICryptAndSignService cryptSignService,
			IExchangeMimeService mimeService, IExchangeStatusService statusService, IMailClientSet mailClients,
			IPribevioSettingsService settings,
			IPribevioTalmetraService checkService, IMessageProcessingService processingService,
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
			:
				base(eventAggregator, dalFacade,
					uowService, exchangeFactory, cryptSignService,
					mimeService, statusService, mailClients,
					settings, checkService, processingService,
					registerSessionService, updateClientFactory, logger, reportingStatistic, notifierFactory,
					infrastructureActivities, validationControler, syncService,
					syncLockRepository, wcfFactory, printPribevioService, uowInfrastructureService,
					infrastructureDalFacade, correctorFactory, schemasFacade, gostCryptoService,
					soapRequestService, soapFactory, variableResources, windowsIdentifyService, fileService, viewFactory, 
					appSetiings, controlRelationsService, dispatcherService, documentSummaryService,
					checkNeedRereleaseCertificate, cryptStrategyFactory, userHistoryService, workersDictionary, dicService,
					chooseWorkersToUpdateService,
					disabiltySheetService, disabiltySheetInfoFactory, disabiltySheetExportFactory, proactiveService)
		{
		}

		/// <summary>
		/// Each call builds a fresh demo send activity. The document is the only per-call input;
		/// the DAL facade, unit-of-work service, exchange factory, status service, settings and
		/// reporting statistic are the inherited fields that every activity from this set shares.
		/// </summary>
		public override IDocumentSendActivity GetSendActivity(IDocument doc, IConnection connection)
		{
			// The connection argument is not used. The demo send works from the document and the
			// settings only.
			return new ExpressSendDemoActivity(doc, _dalFacade, _uowService, _exchangeFactory, _statusService, _settings, _reportingStatistic);
		}

		/// <summary>
		/// Returns a new background mail demo activity on each call. Unlike the send activity, it
		/// receives the event aggregator and no exchange factory.
		/// </summary>
		public override IActivity GetMailBackgroundActivity()
		{
			// The arguments are passed positionally, and settings come before the status service
			// here while the receive-and-send activity takes them in another order, so keep each
			// constructor's own order when editing.
			return new MailBackgroundDemoActivity(_dalFacade, _uowService, _settings, _statusService, _eventAggregator, _reportingStatistic);
		}

		/// <summary>
		/// Because the item is dropped, several queue items give several activities built from the
		/// same arguments, and none of them is tied to the item it was requested for.
		/// </summary>
		public override IActivity GetProcessItemActivity(IProcessingQueueItem item)
		{
			// Each queue item gets the same process-all demo activity, and the item itself is
			// ignored.
			return new MailProcessAllDemoActivity(_dalFacade, _uowService, _statusService, _reportingStatistic);
		}

		/// <summary>
		/// A caller that asks for a background run gets an activity constructed exactly as for a
		/// foreground run. It is returned as IForCompanyActivity, like the SEDO request activity
		/// below.
		/// </summary>
		public override IForCompanyActivity GetMailReceiveAndSendActivity(bool isBackground = false)
		{
			// The background flag is ignored, and false is always passed to the demo activity.
			return new MailReceiveAndSendDemoActivity(_dalFacade, _uowService, _settings, _eventAggregator, _statusService, _reportingStatistic, false);
		}

		/// <summary>
		/// The result is typed as IForCompanyActivity, the same as the receive-and-send activity,
		/// so callers handle both through one interface.
		/// </summary>
		public override IForCompanyActivity GetRequestSedoMessagesActivity()
		{
			// This demo activity is constructed with no arguments, so it gets none of the set's
			// DAL, settings, status or statistic services.
			return new GetSedoMessagesDemoActivity();
		}

		/// <summary>
		/// The update mode comes from the caller and is the only value handed on. The mode type is
		/// written with its full namespace at this signature and the next one.
		/// </summary>
		public override IUpdateActivity GetUpdatePribevioCertificateActivity(LANBEREL.Repository.Enums.UpdateMode mode)
		{
			// Only the mode is passed; no settings, DAL or crypto service reaches this demo
			// activity.
			return new UpdatePribevioCertificateDemoActivity(mode);
		}

        /// <summary>
        /// Same pattern as the certificate update: one new demo activity per call, built from the
        /// requested mode alone.
        /// </summary>
        public override IUpdateActivity GetUpdatePostServerActivity(LANBEREL.Repository.Enums.UpdateMode mode)
        {
            // As with the certificate update, the post-server demo activity gets nothing from this
            // set beyond the mode.
            return new UpdatePostServerDemoActivity(mode);
        }
		
        /// <summary>
        /// The migration demo activity is given only the logger and the settings. Every other
        /// dependency of the set stays out of the migration path.
        /// </summary>
        public override IExternalMigrationActivity GetExternalMigrateActivity()
        {
	        // Casts the stored settings to IApplicationSettingsService. This throws
	        // InvalidCastException if the injected settings object does not implement it.
	        return new PribevioExternalMigrationDemoActivity(_logger, _settings);
        }
    }
}
