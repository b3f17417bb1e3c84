/*
 * Supplies the demo variants of the application's activities. It derives from EdoActivitiesSet and
 * overrides the mail, group-exchange and update factory methods so that each returns a demo
 * activity instead. The constructor hands every dependency to the base class and also keeps its
 * own references to the services these overrides need. The reporting statistic and event
 * aggregator come from members of the base. Each factory call builds a new activity object from
 * the stored services, so callers never share an instance, and any method not overridden here
 * keeps the base behaviour.
 */
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer;
using LANBEREL.Edo.LogicLayer.Credentials.ExecutionRights;
using LANBEREL.Edo.LogicLayer.Demo.Activities;
using LANBEREL.Edo.LogicLayer.Demo.Exchange;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Exchange.Flow.UserProcessing;
using LANBEREL.Edo.LogicLayer.Mail;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.LogicLayer.Services;
using TORDALOR.EDO.LogicLayer.Demo.Update;
using LANBEREL.Edo.LogicLayer.Synchronization;
using LANBEREL.Edo.LogicLayer.Update;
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
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Edo.Module.Activities
{
	/// <summary>
	/// Демо версия класса, содержащего все активноси приложения
	/// </summary>
	public sealed class EdoActivitiesDemoSet:EdoActivitiesSet
	{
		/// <summary>
		/// These are copies of services that are also passed to the base constructor. The overrides
		/// below read these fields, apart from the reporting statistic and event aggregator, which
		/// come from the base.
		/// </summary>
		private	IExecutionRightsSet _executionRightsSet;
		private IEdoSettingsService _settingsService;
		private IEdoDalFacade _dalFacade;
		private IEdoUoWService _uowService;
		private IMailExchangeLockRepository _mailLockService;
		private IExecutionRightsWrapper _executionWrapper;
		private IDocExFactory _exchangesFactory;
		private IPackageFileFacadeService _packFileService;
		private IPackagingService _packagingService;
		private ISerializationService _serializationService;
		private IUpdateDemoTransactionService<IDocument, IConnection> _updaterTransactionService;
		private IFileService _fileService;

		public EdoActivitiesDemoSet(IEdoSettingsService settingsService,
			IDocExFactory exchangesFactory, 
			IMailExchangeLockRepository mailLockService, 
			IEdoDalFacade dalFacade, 
			IEdoUoWService uowService,
			IPackageFileFacadeService packFileService, 
			IPackagingService packagingService, 
			IExecutionRightsSet executionRightsSet, 
			IExecutionRightsWrapper executionWrapper, 
			ISerializationService serializationService,
			IRegisterSessionService registerSessionService,
			ILoggerFacade logger,
			EdoReportingStatisticRepository reportingStatistic,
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
			IUpdateDemoTransactionService<IDocument, IConnection> updaterTransactionService,
			IExchangeUserProcessingFactory exchangeUserProcessingFactory,
			IFileService fileService,
			IDocumentSummaryService documentSummaryService,
			IDispatcherService dispatcherService)
			: base(settingsService, exchangesFactory
				, mailLockService, dalFacade, uowService, packFileService
				, packagingService, executionRightsSet, executionWrapper, registerSessionService
				, logger, reportingStatistic, eventAggregator, infrastructureActivities, notifierFactory
				, syncService, mailClientFactory, syncLockRepository
				, wcfFactory, counterAgentWcfService, regionManager
				, uowInfrastructureService, infrastructureDalFacade
				, exchangeUserProcessingFactory, fileService, documentSummaryService, dispatcherService)
		{
			// Only these seven services are checked with ThrowIfNull. The package file, packaging,
			// serialization, updater transaction and file services are stored as given.
			settingsService.ThrowIfNull();
			mailLockService.ThrowIfNull();
			dalFacade.ThrowIfNull();
			uowService.ThrowIfNull();
			exchangesFactory.ThrowIfNull();
			executionRightsSet.ThrowIfNull();
			executionWrapper.ThrowIfNull();

			// The fields are stored after the checks, so a null in any checked service stops
			// construction before any of this class's fields are assigned.
			_exchangesFactory = exchangesFactory;
			_settingsService = settingsService;
			_mailLockService = mailLockService;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_executionRightsSet = executionRightsSet;
			_executionWrapper = executionWrapper;
			_packFileService = packFileService;
			_packagingService = packagingService;
			_serializationService = serializationService;
			_updaterTransactionService = updaterTransactionService;
			_fileService = fileService;
		}

		/// <summary>
		/// The initiator is not used, so the demo check is built the same way however the exchange
		/// was started.
		/// </summary>
		public override ICheckNewMailActivity GetCheckMailActivity(IConnection connection, MailExchangeInitiator initiator)
		{
			return new CheckMailDemoActivity(connection, _dalFacade, _uowService);
		}

		/// <summary>
		/// Builds one composite activity around the mail lock service and adds one child for each
		/// flag set in mode, in the order send, send packet, receive, check new. For example, Send
		/// | Receive yields a send child then a receive child. Send and SendPacket together yield
		/// two send children. A mode with none of these flags yields an empty composite. The
		/// initiator is not used.
		/// </summary>
		public override IActivity GetMailActivityBy(IConnection connection, MailExchangeMode mode, MailExchangeInitiator initiator)
		{
			var exchangeActivity = new CompositeMailDemoActivity(connection, _mailLockService, mode);

			if ((mode & MailExchangeMode.Send) != 0)
			{
				var mailSendActivity = new MailSendDemoActivity(connection, _dalFacade, _uowService, _reportingStatistic);
				exchangeActivity.AddActivity(mailSendActivity);
			}
			if ((mode & MailExchangeMode.SendPacket) != 0)
			{
				var mailSendActivity = new MailSendDemoActivity(connection, _dalFacade, _uowService, _reportingStatistic);
				exchangeActivity.AddActivity(mailSendActivity);
			}
			if ((mode & MailExchangeMode.Receive) != 0)
			{
				// Receiving is the only step in this composite that needs the exchange factory,
				// serializer, event aggregator and updater transaction service.
				var mailReceiveActivity = new MailReceiveDemoActivity(connection, _dalFacade, _uowService, _exchangesFactory,
																  _serializationService, _reportingStatistic,
																  _eventAggregator, _updaterTransactionService);
				exchangeActivity.AddActivity(mailReceiveActivity);
			}
			if ((mode & MailExchangeMode.CheckNew) != 0)
			{
				var checkMailActivity = new CheckMailDemoActivity(connection, _dalFacade, _uowService);
				exchangeActivity.AddActivity(checkMailActivity);
			}

			return exchangeActivity;
		}

		/// <summary>
		/// This is the company-wide send, so unlike GetMailActivityBy it takes no connection and no
		/// lock service.
		/// </summary>
		public override IForCompanyActivity GetMailSendAllActivity()
		{
			return new SendAllMailDemoActivity(_dalFacade, _uowService, _reportingStatistic);
		}

		public override IMailReceiveForCompanyActivity GetMailReceiveAllActivity()
		{
			return new ReceiveAllMailDemoActivity(_dalFacade, _uowService, _exchangesFactory,
												_serializationService, _reportingStatistic,
												_eventAggregator, _updaterTransactionService);
		}

		public override IForCompanyActivity GetMailProcessAllActivity()
		{
			return new ProcessAllMailDemoActivity(_dalFacade, _uowService, _reportingStatistic);
		}

		/// <summary>
		/// Builds single-connection processing from the same DAL, unit-of-work and statistic
		/// services as GetMailProcessAllActivity above.
		/// </summary>
		public override IActivity GetMailProcessActivity(IConnection connection)
		{
			return new MailProcessDemoActivity(connection, _dalFacade, _uowService, _reportingStatistic);
		}

		/// <summary>
		/// Passes this set into the activity, so the group exchange has access to this demo set's
		/// factory methods rather than only the base ones.
		/// </summary>
		public override IActivity GetCreateGroupEchangeActivity(IDocument toExchange)
		{
			return new CreateGroupExchangeDemoActivity(toExchange, _exchangesFactory, _dalFacade, _uowService,
													_packFileService, _packagingService, this, _reportingStatistic);
		}

		/// <summary>
		/// Each update factory passes a fixed activity name string together with the mode, and the
		/// name does not change with the mode.
		/// </summary>
		public override IUpdateForCompanyActivity GetUpdateConnectionSettingsActivity(UpdateMode mode)
		{
			return new UpdateConnectionSettingsDemoActivity("UpdateConnectionSettingsActivity", mode, _dalFacade, _uowService);
		}

		public override IUpdateActivity GetUpdateSpecopSettingsActivity(UpdateMode mode)
		{
			return new UpdateSpecopSettingsDemoActivity("UpdateSpecopSettingsActivity", mode, _dalFacade, _uowService);
		}

		public override IUpdateActivity GetUpdateContrPartiesActivity(UpdateMode mode)
		{
			return new UpdateContrPartiesDemoActivity("UpdateContrPartiesActivity", mode, _dalFacade, _uowService);
		}
	}
}
