/*
 * Sets up the Pfr part of the application as a Prism module. It fills the Unity container with
 * repositories, services, factories, view models and named views, runs pending one-off data
 * updates, subscribes handlers to event-aggregator events, warms the reporting statistic cache and
 * starts background work. InnerInitialize runs these steps in a fixed order, because the pending
 * updates, the event handlers and the cache all resolve types that ConfigureContainer has just
 * registered. ConfigureContainer splits registration into a common part, then a demo or normal
 * data-access part, then a second common part that resolves objects as it goes. AfterLoad later
 * attaches four views to named regions.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.DAL.Implimentation.Content.UoWFactory;
using LANBEREL.Pfr.DAL.Implementation;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.FormInfrastructure.Parsing;
using LANBEREL.Pfr.FormInfrastructure.ReportingPeriod;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.ControlChecks;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.DocumentObjectRepresentation;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Service;
using LANBEREL.Pfr.LogicLayer.Entities.Message;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling;
using LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
using LANBEREL.Pfr.LogicLayer.Mail;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.LogicLayer.Synchronization;
using LANBEREL.Pfr.LogicLayer.Utility;
using LANBEREL.Pfr.LogicLayer.WorkWithDocuments;
using LANBEREL.Pfr.Module.EventHandling;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.EventHandlers;
using LANBEREL.Pfr.Module.Factories;
using LANBEREL.Pfr.Module.ReportingInformationUpdaters;
using LANBEREL.Pfr.Module.ReportingQueryUpdate;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Pfr.Repository.CommonTypes;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;

namespace LANBEREL.Pfr.Module
{
	/// <summary>
	/// Module initializate class
	/// </summary>
	[Module(ModuleName = "PfrModule")]
	public class PfrModule : Pfr.Module.BasePfrModule
	{
		/// <summary>
		/// Region manager used by AfterLoad to attach views to regions by name.
		/// </summary>
		protected IRegionManager _regionManager;
		/// <summary>
		/// Event aggregator through which ConfigureEventHandling subscribes the module's handlers.
		/// </summary>
		protected IEventAggregator _eventAggregator;
		/// <summary>
		/// Logger for the start-up steps and for per-document failures in the SZV-M version update.
		/// </summary>
		private ILoggerFacade _logger;

		#region Ctro
		/// <summary>
		/// Collects the Prism services; the container goes to the base class, and the rest of this
		/// class reaches it through _container.
		/// </summary>
		public PfrModule(IUnityContainer container, IRegionManager regionManager, IEventAggregator eventAggregator, ILoggerFacade logger) : 
				base(container)
		{
			_logger = logger;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Moving any step ahead of ConfigureContainer would make its Resolve calls fail or miss
		/// registrations. The exporter is handed to the shared exporter set only at the very end,
		/// once everything it may depend on exists.
		/// </summary>
		protected override void InnerInitialize()
		{
			_logger.Log(Text.ModuleInitStart, Category.Info, Priority.Medium);

			_logger.Log("Конфигурирование контейнера...", Category.Info, Priority.Medium);
			ConfigureContainer();

			// Pending updates resolve the DAL facade, the unit-of-work service and the parsing
			// service, so they must come after ConfigureContainer. One of them keeps running on a
			// background task after this call returns.
			ProcessPendingActions();

			_logger.Log("Конфигурирование обработчиков событий...", Category.Info, Priority.Medium);
			// Each handler is resolved while subscribing, so its dependencies must already be
			// registered.
			ConfigureEventHandling();

			_logger.Log("Конфигурирование представлений...", Category.Info, Priority.Medium);
			RegisterViews();

			//Заполняем кеш
			_logger.Log(Text.StartFillCache, Category.Info, Priority.Medium);
			// Runs before background work starts, so the reporting statistics are loaded by the
			// time scheduled jobs begin.
			FillCache();

			RunBackgroundWorks();

			// IPfrDocumentExporter has no lifetime manager, so a fresh exporter is built here and
			// registered once with the shared set.
			_container.Resolve<IDocumentExporterSet>().RegisterExporter(_container.Resolve<IPfrDocumentExporter>());
		}

		/// <summary>
		/// Each factory lambda runs when Prism fills the named region. It resolves a view from the
		/// container at that moment, not at module load.
		/// </summary>
		protected override void AfterLoad()
		{
			_regionManager.RegisterViewWithRegion(
				"pfr:ReportingFilterRegion",
				() => _container.Resolve<PfrFiltrReportView>());

			_regionManager.RegisterViewWithRegion(
				"inf:CompaniesReportingSettingsPfrRegion",
				() => _container.Resolve<CompanyReportingSettingsView>());

			_regionManager.RegisterViewWithRegion(
				"inf:CompanyExchangePfrRegion",
				() => _container.Resolve<PfrCompanyMailSettingsView>());

			_regionManager.RegisterViewWithRegion(
				"inf:CompanySyncPfrRegion",
				() => _container.Resolve<PfrCompanySynsView>());
		}
		#endregion

		#region Private methods
		/// <summary>
		/// CommonAfter runs last because it resolves several objects immediately, and those
		/// resolutions can only use registrations already made by the earlier phases.
		/// </summary>
		private void ConfigureContainer()
		{
			ConfigureContainerCommonBefore();

			// The demo flag only chooses which of the two branch methods supplies the DAL facade,
			// unit-of-work, sync and activity registrations.
			if (_container.Resolve<IVariableResources>().IsDemoMode)
			{
				ConfigureContainerDemo();
			}
			else
			{
				ConfigureContainerNormal();
			}

			ConfigureContainerCommonAfter();
		}

		/// <summary>
		/// Registers repositories and renderer and exporter types that do not depend on the demo or
		/// normal choice. ContainerControlledLifetimeManager makes one shared instance per
		/// container.
		/// </summary>
		private void ConfigureContainerCommonBefore()
		{
			_container
				.RegisterType<IPfrReportingPeriodSheduleRepository, PfrReportingPeriodSheduleRepository>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IPfrReportingStatisticRepository, PfrReportingStatisticRepository>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IPfrCompanyFormsRepository, PfrCompanyFormsRepository>(new ContainerControlledLifetimeManager());
			// The empty InjectionConstructor makes Unity call the parameterless constructor of
			// PfrFormInfoRepository instead of choosing the one with the most parameters.
			_container.RegisterType<IPfrFormInfoRepository, PfrFormInfoRepository>(
				new ContainerControlledLifetimeManager(),
				new InjectionConstructor()
				);
			// Pins the constructor that takes only an ICountryRegionsRepository, which is resolved
			// from the container.
			_container.RegisterType<IPfrCodesRepository, PfrCodesRepository>(
				new ContainerControlledLifetimeManager(),
				new InjectionConstructor(
					new ResolvedParameter<ICountryRegionsRepository>()
				));

			_container.RegisterType<IChangeExchangeStatusViewModel, PFR.Module.Views.ChangeExchangeStatusViewModel>();
			_container.RegisterType<IPfrFormRendererFactory, PfrFormRendererFactory>(new ContainerControlledLifetimeManager());
			// Transient: every resolve of IPfrDocumentExporter builds a new exporter.
			_container.RegisterType <IPfrDocumentExporter, PfrDocumentExporter>();
		}

		/// <summary>
		/// Besides registering most services, factories and view models, this method resolves
		/// objects as it goes: the tree-node callback, the two updater sets, the company importer
		/// hook and the document maps. Those resolutions see only types registered above them or in
		/// the earlier phases, so reordering registrations here can break start-up.
		/// </summary>
		private void ConfigureContainerCommonAfter()
		{
			_container.RegisterType<IReportingPeriodSet, ReportingPeriodSet>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IPfrDepCodeFactory, PfrDepCodeFactory>();
			_container.RegisterType<IPfrRegNumberFactory, PfrRegNumberFactory>();
			_container.RegisterType<IPfrModuleEnvironment, PfrModuleEnvironment>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IExchangeConfiguration, ExchangeConfiguration>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IStatusUpdater, StatusUpdater>();
			_container.RegisterType<IMailClientFactory, MailClientFactory>();
			_container.RegisterType<IDocumentInfoFactory, DocumentInfoFactory>();
			_container.RegisterType<IExchangeBuilderFactory, ExchangeBuilderFactory>();
			_container.RegisterType<ITreeFactory, TreeFactory>();
			_container.RegisterType<ITransactionMimeBuilderFactory, TransactionMimeBuilderFactory>();
			_container.RegisterType<IAddDocumentsViewFactory, AddDocumentsViewFactory>();
			
			_container.RegisterType<ICountersCalculator, QueryableCountersCalculator>();

			_container.RegisterType<ITypedHandlersFactory, TypedHandlersFactory>();

			// Singleton, so the instance handed to the company importer further down is the same
			// one any later resolve returns.
			_container.RegisterType<IPfrConnectionImporter, PfrConnectionImporter>(new ContainerControlledLifetimeManager());

			_container.RegisterType<IDocumentStatusDetector, DocumentStatusDetector>();

			_container.RegisterType<IPfrDocSaveStrategyFactory, PfrDocSaveStrategyFactory>();

			_container.RegisterType<IOrderFillingFactory, OrderFillingFactory>();
			_container.RegisterType<LANBEREL.FormInfrastructure.FormRendering.IFormRendererFactory<IPfrFormInfo>, PfrFormRendererFactory>();
			_container.RegisterType<IAttachmentsDialogFactory, AttachmentsDialogFactory>();
			_container.RegisterType<ISyncTaskExecutorFactory, SyncTaskExecutorFactory>();
			_container.RegisterType<IPfrDepartmentDialogFactory, PfrDepartmentDialogFactory>();


			_container.RegisterType<IDocumentCheckerFactory, DocumentCheckerFactory>();

			_container.RegisterType<IRegNumberSearcherFactory, RegNumberSearcherFactory>();

			_container.RegisterType<Transport.Packaging.IPackageFactory, Transport.Packaging.PackageFactory>();
			_container.RegisterType<LANBEREL.Pfr.Module.Views.IPfrTransactionViewFactory, PfrTransactionViewFactory>();

			// The factory is resolved once and captured by the callback below. Every call reuses
			// this one instance, even though ITreeFactory has no lifetime manager.
			ITreeFactory treeFactory = _container.Resolve<ITreeFactory>();
			var treeViewNodeService = _container.Resolve<ITreeViewNodeService>();
			// The callback returns null for a company with no available Pfr connection, so no tree
			// is added for it; otherwise it builds the tree with the captured factory. The
			// read-only scope covers only the existence check and is disposed before the tree is
			// created.
			treeViewNodeService.RegistrateInfrastructureTreeAddConnectionFunction(company =>
				{
					// IPfrUoWService and IPfrDalFacade are resolved at call time, so the callback
					// works with whichever branch registered them, as long as it runs after
					// ConfigureContainer.
					using (_container.Resolve<IPfrUoWService>().GetReadonlyScope())
					{
						if (!_container.Resolve<IPfrDalFacade>().Repositories.ConnectionRepository.QueryExists(
							new PfrConnectionQueryParam
							{
								CompanyIdentifiers = new []{company.Identifier},
								IsAvailable = true
							}))
						{
							return null;
						}
					}

					return treeFactory.Create(company);
				}, ModuleType.Pfr);

			// Maps a settings value type to its converter. Values of type IEnumerable<DayOfWeek>
			// are read and written through DaysOfWeekSettingsConverter.
			var orgStructureConverters = new System.Collections.Generic.Dictionary<Type, object>();
			orgStructureConverters.Add(typeof(System.Collections.Generic.IEnumerable<DayOfWeek>), new LANBEREL.Infrastructure.DAL.SettingsConverters.DaysOfWeekSettingsConverter());

			// The dictionary is passed as a fixed constructor value, so the singleton
			// PfrSettingsService keeps this one dictionary. The other two arguments are resolved
			// from the container.
			_container.RegisterType<IPfrSettingsService, PfrSettingsService>(new ContainerControlledLifetimeManager(), 
				new InjectionConstructor(
					new ResolvedParameter<LANBEREL.Infrastructure.DAL.Services.IInfrastructureUoWService>(),
					new ResolvedParameter<LANBEREL.Infrastructure.DAL.Facade.IInfrastructureDalFacade>(),
					orgStructureConverters));

			_container.RegisterType<IDocumentSummaryService, DocumentSummaryService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IFileService<IDocument>, DocumentFileService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IDocumentParsingService, DocumentParsingService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IDocumentParamsCatalogFactory, DocumentParamsCatalogFactory>(new ContainerControlledLifetimeManager());

			_container.RegisterType<IMessageHandleService, MessageHandleService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IPfrTransportService, PfrTransportService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IDocumentTransformFactory, DocumentTransformFactory>(new ContainerControlledLifetimeManager());

			_container.RegisterType<IPackValidationService, PackValidationService>(new ContainerControlledLifetimeManager());

			_container.RegisterType<IDocumentExchangeInfoService, DocumentExchangeInfoService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IDocumentsSyncFacade, DocSyncFacade>(new ContainerControlledLifetimeManager());

			_container.RegisterType<IDocumentCheckService, DocumentCheckService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IPFRExchangeMainDocumentSeeker, PFRExchangeMainDocumentSeeker>(new ContainerControlledLifetimeManager());

			_container.RegisterType<IExchangesSettingsService, ExchangesSettingsService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IPfrFormDetectService, PfrFormDetectService>(new ContainerControlledLifetimeManager());

			_container.RegisterType<IDocumentInfoWrapperFactory,DocumentInfoWrapperFactory>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IPfrDepartmentUpdater, PfrDepartmentUpdater>(new ContainerControlledLifetimeManager());

			_container.RegisterType<IExchangeStatusService, ExchangeStatusService>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IDocumentPrintService, DocumentPrintService>();
			_container.RegisterType<IEtcStatusService, EtcStatusService>();

			// Resolved and registered immediately, so ExchangeInformationUpdater's dependencies
			// must already be registered above.
			_container.Resolve<IReportingInfoUpdatersSet>().Register(_container.Resolve<ExchangeInformationUpdater>());

			// Same rule as the updater above: ReportingQueryUpdater is built now, so its
			// dependencies must be registered before this point.
			_container.Resolve<IReportingQueryUpdatersSet>().Register(_container.Resolve<ReportingQueryUpdater>());

			// View models have no lifetime manager, so each view that resolves one gets its own
			// instance.
			_container.RegisterType<IPfrCompanyEditViewModel, PfrCompanyEditViewModel>();
			_container.RegisterType<IPfrRepresentedCompanyViewModel, PfrRepresentedCompanyViewModel>();
			_container.RegisterType<IPfrCompanySelfRegistrationViewModel, PfrCompanySelfRegistrationViewModel>();
			_container.RegisterType<IPfrReportParamsViewModel, PfrReportParamsViewModel>();
			_container.RegisterType<IPfrFiltrReportViewModel, PfrFiltrReportViewModel>();			
			_container.RegisterType<IPfrDocumentViewModel, PfrDocumentViewModel>();
			_container.RegisterType<IPfrSettingsViewModel, PfrSettingsViewModel>();
			_container.RegisterType<IPfrExchangeDetailsViewModel, PfrExchangeDetailsViewModel>();
			_container.RegisterType<IPfrExchangeCommentViewModel, SyridexExchangeCommentViewModel>();
			_container.RegisterType<IPFRLetterTypeViewModel, PFRLetterTypeViewModel>();
			_container.RegisterType<IPfrLetterParamsViewModel, PfrLetterParamsViewModel>();
			_container.RegisterType<IWriteMailViewModel, WriteMailViewModel>();
			_container.RegisterType<IPfrDepartmentListViewModel, PfrDepartmentListViewModel>();
			_container.RegisterType<IPfrDocumentsListFilterViewModel, PfrDocumentsListFilterViewModel>();
			_container.RegisterType<IPfrDocumentsListViewModel, PfrDocumentsListViewModel>();
            _container.RegisterType<IPfrTreeViewModel, PfrTreeViewModel>();

            _container.RegisterType<ICompanyReportingSettingsViewModel, CompanyReportingSettingsViewModel>();
			_container.RegisterType<IPfrDirtyDocumentsViewModel, PfrDirtyDocumentsViewModel>();
			_container.RegisterType<IPfrDirtyDocumentsListFilterViewModel, PfrDirtyDocumentsListFilterViewModel>();
			_container.RegisterType<IPfrSendDetailsViewModel, PfrSendDetailsViewModel>();
			_container.RegisterType<ICoordinationFIOandSNILSViewModel, CoordinationFIOandSNILSViewModel>();
			_container.RegisterType<IOpenDetailsViewModel, OpenDetailsViewModel>();
			_container.RegisterType<IPfrAddDocumentViewModel, PfrAddDocumentViewModel>();
			_container.RegisterType<IPfrIncludeDocumentViewModel, PfrIncludeDocumentViewModel>();
			_container.RegisterType<IPfrInfoRequestParamsViewModel, PfrInfoRequestParamsViewModel>();
			_container.RegisterType<IPfrExchangeImportViewModel, PfrExchangeImportViewModel>();
			_container.RegisterType<IPfrExchangeViewModel, PfrExchangeViewModel>();
			_container.RegisterType<IPfrCheckViewModel, PfrCheckViewModel>();
			_container.RegisterType<IpfrDescViewModel, pfrDescViewModel>();

			_container.RegisterType<ISendClarificationViewModel, SendClarificationViewModel>();
			_container.RegisterType<IUpDateCheckXmlViewModel, UpDateCheckXmlViewModel>();
			_container.RegisterType<IUpdateCheckXmlErrorViewModel, UpdateCheckXmlErrorViewModel>();
			_container.RegisterType<ILayotEDVViewModel, LayotEDVViewModel>();
			_container.RegisterType<IPensionAssignmenViewModel, PensionAssignmenViewModel>();
			_container.RegisterType<IConcesProfessionsViewModel, ConcesProfessionsViewModel>();
			_container.RegisterType<IInformationCollectionFormViewModel, InformationCollectionFormViewModel>();
			_container.RegisterType<IPfrResponceConfirmViewModel, PfrResponceConfirmViewModel>();
			_container.RegisterType<IAttachmentsListViewModel, AttachmentsListViewModel>();
			_container.RegisterType<IExchangeDocumentViewModel, ExchangeDocumentViewModel>();
			_container.RegisterType<IAttachmentViewModel, AttachmentViewModel>();
			_container.RegisterType<IPfrCompanyMailSettingsViewModel, PfrCompanyMailSettingsViewModel>();
			_container.RegisterType<IPfrCompanySynsViewModel, PfrCompanySynsViewModel>();

			_container.RegisterType<IPfrExchangeAttachmentsListViewModel, PfrExchangeAttachmentsListViewModel>();

			_container.RegisterType<IAnswerForRetroConvertionViewModel, AnswerForRetroConvertionViewModel>();
			_container.RegisterType<IPfrDirtyDetailsViewModel, PfrDirtyDetailsViewModel>();

			_container.RegisterType<IWorkerStateRequestViewModel, WorkerStateRequestViewModel>();
			_container.RegisterType<IPfrSendStatementViewModel, PfrSendStatementViewModel>();
			_container.RegisterType<ISzvTdNotifyViewModel, SzvTdNotifyViewModel>();
			_container.RegisterType<IPfrCompanyImportParamsViewModel, PfrCompanyImportParamsViewModel>();

            // Adds the singleton Pfr connection importer to the shared company importer.
            _container.Resolve<ICompanyImporter>().AddConnectionImporter(_container.Resolve<IPfrConnectionImporter>());
			// DocumentsMaps.Load runs once here, and the container returns that same loaded
			// instance on every resolve of IDocToObjRepresentationFactory.
			_container.RegisterInstance<IDocToObjRepresentationFactory>(DocumentsMaps.Load());
			_container.RegisterType<IPfrDocumentCheckService, PfrDocumentCheckService>(new ContainerControlledLifetimeManager());
		}

		/// <summary>
		/// The DAL facade and unit-of-work service are singletons shared by the whole module; the
		/// unit-of-work factory is transient.
		/// </summary>
		private void ConfigureContainerNormal()
		{
			_container.RegisterType<IPfrDalFacade, PfrDalFacade>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IPfrUoWFactory, PfrUoWFactory>();
			_container.RegisterType<IPfrUoWService, PfrUoWService>(new ContainerControlledLifetimeManager());

			_container.RegisterType<ISynchronizationClientFactory, WCFSynchronizationClientFactory>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IPfrSyncService, PfrSyncService>(new ContainerControlledLifetimeManager());
			// The sync service receives a factory delegate, not an instance, so IPfrSyncService is
			// resolved only when the delegate is called. Because it is a singleton, each call
			// returns the same object.
			_container.Resolve<ISyncService>().AddModuleSyncService(ModuleType.Pfr, () => _container.Resolve<IPfrSyncService>());

			_container.RegisterType<IPfrActivitiesSet, Pfr.Module.Activities.PfrActivitiesSet>(new ContainerControlledLifetimeManager());
		}

		private void ConfigureContainerDemo()
		{
			// The demo DAL, UoW, sync and demo-transaction assemblies are not part of this build (and
			// demo mode is never on): demo mode registers the normal implementations.
			_container.RegisterType<IPfrDalFacade, PfrDalFacade>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IPfrUoWFactory, PfrUoWFactory>();
			_container.RegisterType<IPfrUoWService, PfrUoWService>(new ContainerControlledLifetimeManager());

			_container.RegisterType<ISynchronizationClientFactory, WCFSynchronizationClientFactory>(new ContainerControlledLifetimeManager());
			_container.RegisterType<IPfrSyncService, PfrSyncService>(new ContainerControlledLifetimeManager());
			_container.Resolve<ISyncService>().AddModuleSyncService(ModuleType.Pfr, () => _container.Resolve<IPfrSyncService>());

			_container.RegisterType<IPfrActivitiesSet, Pfr.Module.Activities.PfrActivitiesSet>(new ContainerControlledLifetimeManager());
		}

		/// <summary>
		/// Each pending DataUpdate action whose Params matches one of three keys is run and then
		/// removed. Actions with any other Params stay pending untouched.
		/// PfrUpdateYearPeriodCorrection runs on a long-running task. The other two run
		/// synchronously on the start-up thread, before event handlers and views are set up.
		/// </summary>
		private void ProcessPendingActions()
		{
			ReportProgress("Выполнение ожидающих операций...");
			IPendingActionsService pendingActionsService = _container.Resolve<IPendingActionsService>();
			foreach (var act in pendingActionsService.GetActionInfoByType(PendingActionType.DataUpdate))
			{
				switch (act.Params)
				{
					case "PfrUpdateYearPeriodCorrection":
						// ContinueWith has no continuation options, so the action is removed even
						// if the task faulted. UpdateYearPeriodCorrection catches all exceptions,
						// so the task normally completes anyway.
						Task.Factory.StartNew(UpdateYearPeriodCorrection, TaskCreationOptions.LongRunning).ContinueWith(t=> pendingActionsService.RemoveAction(act));
						break;
					case "PfrUpdateExchangesOnSyncServer":
						UpdateExchangesOnSyncServer();
						pendingActionsService.RemoveAction(act);
						break;
					case "PfrUpdateSzvMVersion":
						var uowService = _container.Resolve<IPfrUoWService>();
						var dalFacade = _container.Resolve<IPfrDalFacade>();
						var parsingService = _container.Resolve<IDocumentParsingService>();

						System.Collections.Generic.IEnumerable<IDocument> szvmDocuments;
						using (uowService.GetScope())
						{
							// All SZVMFormatNext documents are listed in one scope. Each one is
							// then reloaded in its own scope, so a failure on one document does
							// not undo the commits of the others.
							szvmDocuments = dalFacade.Repositories.DocumentRepository.Query(new PfrDocumentQueryParam { DocumentType = PFRDocumentType.SZVMFormatNext });
						}

						foreach (var doc in szvmDocuments)
						{
							using (var scope = uowService.GetScope())
							{
								try
								{
									// Reloading with the LoadContent include brings in the file
									// content that Parse needs.
									var ldoc = dalFacade.Repositories.DocumentRepository.Reload(doc, dalFacade.Includes.DocuemntIncludesSet.LoadContent);
									IPFRDocParsingData docParsingData = parsingService.Parse(ldoc.Content, ldoc.FileName);

									// The stored version is compared with the format version read
									// from the file. The document is saved and committed only when
									// they differ; for example, a stored null differs from any
									// parsed version and gets overwritten.
									if (ldoc.Version != (int?)docParsingData.FormatVersion)
									{
										ldoc.Version = (int)docParsingData.FormatVersion;
										dalFacade.Repositories.DocumentRepository.Save(ldoc);
										scope.Commit();
									}

								}
								catch (Exception exp)
								{
									// Parse or save failures are logged and the loop continues.
									// The pending action is still removed after the loop, so
									// documents that failed are not retried on the next start.
									_logger.Log(
										String.Format("Произошла ошибка при валидации СЗВ-М {0}", exp.Message),
										Category.Exception, Priority.None);
								}
							}
						}
						pendingActionsService.RemoveAction(act);
						break;
				}
			}
		}

		/// <summary>
		/// Queues an UpdateConnection sync task for each connection that allows sync. It all
		/// happens in one read-write scope that is committed once, after the loop.
		/// </summary>
		private void UpdateExchangesOnSyncServer()
		{
			using (var scope = _container.Resolve<IPfrUoWService>().GetReadWriteScope())
			{
				var dalFacade = _container.Resolve<IPfrDalFacade>();
				var connectionRepo = dalFacade.Repositories.ConnectionRepository;

				foreach (var connection in connectionRepo.GetConnectionsInfos(
						new PfrConnectionQueryParam
						{
							AllowSync = true,
						}))
				{
					dalFacade.Repositories.SyncTaskRepository.AddTask(connection.Identifier, SyncTaskType.UpdateConnection);
				}
				scope.Commit();
			}
		}

		/// <summary>
		/// Устанавливает корректный месяц внесения изменений для передачи
		/// </summary>
		private void UpdateYearPeriodCorrection()
		{
			// Pages through exchanges that lack the year/quarter correction and parses their
			// documents into document infos. UpdateDocumentExchange then fills each exchange from
			// those infos. totalCount is counted once up front and only limits how many exchanges
			// are requested in total; each page re-runs the query with the current skipCount.
			var uowService = _container.Resolve<IPfrUoWService>();
			var dalFacade = _container.Resolve<IPfrDalFacade>();
			var infoFactory = _container.Resolve<IDocumentInfoFactory>();
			var parsingService = _container.Resolve<IDocumentParsingService>();

			// One shared UpdateDocumentExchange instance serves every exchange in the pass.
			var update = UpdateDocumentExchange.Instance;

			long totalCount;
			using (uowService.GetScope())
			{
				totalCount = dalFacade.Repositories.ExchangeRepository.QueryCount(
						new PfrExchangeQueryParam
						{
							HasYearQuarterCorrection = false
						});
			}

			// Example: with 120 matching exchanges at the start, the loop requests pages of 50, 50
			// and 20, then stops whatever later queries would return.
			int takeCount = 50;
			int skipCount = 0;
			// Any exception that escapes the per-exchange handlers, such as one from a query or a
			// commit, ends the whole pass silently.
			try
			{
				while (totalCount > 0)
				{
					var taked = (int)Math.Min(totalCount, takeCount);
					totalCount -= taked;
					using (var scope = uowService.GetScope())
					{
						// skipCount counts exchanges left unresolved: no parsable document, still
						// missing Year, PeriodCode or CorrectionNumber, or failing to update.
						// Resolved exchanges do not advance it, so the paging assumes a saved,
						// resolved exchange no longer matches HasYearQuarterCorrection = false.
						// For example, if 3 of the first 50 stay unresolved, the next page starts
						// at SkipCount 3.
						foreach (var exchange in dalFacade.Repositories.ExchangeRepository.Query(new PfrExchangeQueryParam
						{
							HasYearQuarterCorrection = false,
							SkipCount = skipCount,
							TakeCount = taked
						},
						dalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments)
						)
						{

							// Gathers the documents of every transaction of the exchange into one
							// sequence.
							var documents = exchange.Transactions.Select(e => e.Documents).Union();
							var docInfos = new System.Collections.Generic.List<LANBEREL.Pfr.LogicLayer.Entities.IDocumentInfo>();
							foreach (var document in documents)
							{
								try
								{
									// A document that fails to parse, or to become an info, is
									// dropped silently, and the remaining documents of the
									// exchange still go through.
									var parsingData = parsingService.Parse(document.Content, document.FileName);
									var info = infoFactory.CreateDocumentInfo(document, parsingData.Type, parsingData.RsvZeroCalculated, parsingData.Year, parsingData.RegNumber, parsingData.Correction, parsingData.CorrectionNumber, parsingData.PeriodCode);
									docInfos.Add(info);
								}
								catch
								{
								}
							}
							if (docInfos.Count == 0)
							{
								++skipCount;
								continue;
							}
							try
							{
								update.Update(exchange, docInfos);
								dalFacade.Repositories.ExchangeRepository.Save(exchange);
								// The exchange has already been saved even when these fields stay
								// empty; the only effect here is that it is skipped on later
								// pages.
								if (!exchange.Year.HasValue || string.IsNullOrEmpty(exchange.PeriodCode) || !exchange.CorrectionNumber.HasValue)
								{
									++skipCount;
								}
							}
							catch
							{
								++skipCount;
							}
						}
						// Commits once per page, so pages finished before a failure keep their
						// changes.
						scope.Commit();
					}
				}
			}
			catch
			{
			}

		}

		/// <summary>
		/// Subscribes one handler instance per event, each resolved once here. Three subscriptions
		/// pass ThreadOption.BackgroundThread, so those handlers run on a pool thread. The rest use
		/// Prism's default and run on the publisher's thread.
		/// </summary>
		private void ConfigureEventHandling()
		{
			//Обработчик запроса информации по компании на изменение
			_eventAggregator.GetEvent<CompanyForEditLoadedEvent>().Subscribe(_container.Resolve<CompanyForEditLoadedHandler>(), ThreadOption.BackgroundThread);
			//Обработчик запроса информации по отчетам для компании
			_eventAggregator.GetEvent<RequestNextReportsEvent>().Subscribe(_container.Resolve<RequestNextReportsHandle>());
			//Обрабочик запроса наличия формы
			_eventAggregator.GetEvent<FormExistEvent>().Subscribe(_container.Resolve<FormExistEventHandler>());

			// Обработчик уведомлений о взаимодействии с интерфейсом
			_eventAggregator.GetEvent<CompanyForLetterSelectedEvent>().Subscribe(_container.Resolve<CompanyForLetterSelectedHandler>());
			_eventAggregator.GetEvent<MailActivityRequestEvent>().Subscribe(_container.Resolve<MailActivityRequestHandler>());
			// Местонахождение: обработка уведомления для меняющегося представителя.
			_eventAggregator.GetEvent<UpdateRepresentedActivityRequestEvent>().Subscribe(_container.Resolve<UpdateRepresentedsOnServerHandler>());

			// Обработчик запросов на обновление действи
			_eventAggregator.GetEvent<UpdateActivityReqeustEvent>().Subscribe(_container.Resolve<UpdateActivityReqeustEventHandler>());

			// Обработчик запросов на импорт
			_eventAggregator.GetEvent<RunImportPfrEvent>().Subscribe(_container.Resolve<RunImportPfrHandle>());

			//Обработчик запросов о возможных периодах выбранного вида документа
			_eventAggregator.GetEvent<RequestPeriodsEvent>().Subscribe(_container.Resolve<RequestPeriodsEventHandler>());

			// Обработчик запросов сообщений об ошибках
			_eventAggregator.GetEvent<GetMessagesEvent>().Subscribe(_container.Resolve<GetErrorMessagesHandler>());

			//Добавляем обработчик события - запрос информации по активным модулям компании
			_eventAggregator.GetEvent<RequestActiveModulesForCompanyEvent>().Subscribe(_container.Resolve<RequestActiveModulesForCompanyEventHandler>());

			//Добавляем обработчик событий быстрого перехода к слою отправки формуляров-запросов
			_eventAggregator.GetEvent<NavigateToSendClarificationFilterEvent>().Subscribe(_container.Resolve<NavigateToSendClarificationFilterEventHandler>());

			//Добавляем обработчик событий быстрого перехода к слою создания и передачи отчета
			_eventAggregator.GetEvent<NavigateToReportCreationParamsEvent>().Subscribe(_container.Resolve<NavigateToReportCreationParamsEventHandler>());

			// Обработчик события запроса данных для отчетов для компании
			_eventAggregator.GetEvent<CompanyForReportingSelectedEvent>().Subscribe(_container.Resolve<CompanyForReportingSelectedEventHandler>());
			// Обработчик события загрузки модуля в оболочку приложения
			_eventAggregator.GetEvent<ShellLoadedEvent>().Subscribe(_container.Resolve<ShellLoadedEventHandler>());
			// Обработчик события выбора запроса на формирование отчета
			_eventAggregator.GetEvent<ModuleForVerifyRequestSelectedEvent>().Subscribe(_container.Resolve<ModuleForVerifyRequestSelectedHandler>());

			// Обработчик события об выборе пользователя "Отметить все квитанции просмотренными"
			_eventAggregator.GetEvent<SetAllViewedEvent>().Subscribe(_container.Resolve<SetAllViewedHandler>());

			// Обработчик событий генерации активностей для сохраненных компаний
			_eventAggregator.GetEvent<GetExternalMigrationActivitiesEvent>().Subscribe(_container.Resolve<GetExternalMigrationActivitiesEventHandler>());

			// Подписка на событие - удаление компании
			_eventAggregator.GetEvent<RemoveCompanyEvent>().Subscribe(_container.Resolve<RemoveCompanyEventHandler>());

			// Подписка на запрос обновления информации о сертификате.
			_eventAggregator.GetEvent<UpdateCertExpireInfoEvent>().Subscribe(_container.Resolve<UpdateCertExpireInfoEventHandler>());

			_eventAggregator.GetEvent<RequestRepresentativePackagesInfoEvent>().Subscribe(_container.Resolve<RequestRepresentativePackagesInfoEventHandler>());

			_eventAggregator.GetEvent<RequestSendedPackagesEvent>().Subscribe(_container.Resolve<RequestSendedPackagesEventHandler>());

			_eventAggregator.GetEvent<RequestReportParamsEvent>().Subscribe(_container.Resolve<RequestReportParamsEventHandler>());

			// Подписка на запрос информации о передачах для компаний
			_eventAggregator.GetEvent<RequestCompaniesModulesEvent>().Subscribe(_container.Resolve<RequestCompaniesModulesEventHandler>(), ThreadOption.BackgroundThread);

			// Подписка на запрос информации о недоступной отчетности для модуля
			_eventAggregator.GetEvent<RequestDisabledReportingEvent>().Subscribe(_container.Resolve<RequestDisabledReportsEventHandler>(), ThreadOption.BackgroundThread);
			// Подписка на запрос информации о уведомлениях для компаний
			_eventAggregator.GetEvent<RequestNoticesViewsEvent>().Subscribe(_container.Resolve<RequestNoticesViewsEventHandler>());
			// Подписка на запрос параметров импорта компании
			_eventAggregator.GetEvent<CompanyParamsImportEvent>().Subscribe(_container.Resolve<CompanyParamsImportEventHandler>());
			// Подписка на запрос информации об индикаторе отчетности
			_eventAggregator.GetEvent<GetReportingInfoEvent>().Subscribe(_container.Resolve<GetReportingInfoEventHandler>());
			// Подписка на запрос количества элементов для отчетного индикатора.
			_eventAggregator.GetEvent<GetReportingCountEvent>().Subscribe(_container.Resolve<GetReportingCountEventHandler>());
		}

		/// <summary>
		/// Views are registered as named mappings from object, so they can be resolved by a
		/// ViewNames constant, as Prism navigation does. Each resolve creates a new view.
		/// </summary>
		private void RegisterViews()
		{
			_container.RegisterType<object, PfrReportCreationParamsView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrReportCreationParamsView);
			_container.RegisterType<object, PfrFiltrReportView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrFiltrReportView);
			_container.RegisterType<object, PfrCompanyEditView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrCompanyEditView);
			_container.RegisterType<object, PfrRepresentedCompanyView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrRepresentedCompanyView);
			_container.RegisterType<object, PfrCompanySelfRegistrationView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrCompanySelfRegistrationView);
			_container.RegisterType<object, PfrDocumentView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrDocumentView);
			_container.RegisterType<object, PfrSettingsView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrSettingsView);
			_container.RegisterType<object, CompanyReportingSettingsView>(LANBEREL.Pfr.Module.Constants.ViewNames.CompanyReportingSettingsView);
			_container.RegisterType<object, SyridexExchangeDetailsView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrExchangeDetailsView);
			_container.RegisterType<object, PfrExchangeCommentView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrExchangeCommentView);
			_container.RegisterType<object, PFRLetterTypeView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrLetterTypeView);
			_container.RegisterType<object, PfrLetterParamsView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrLetterParamsView);
			_container.RegisterType<object, WriteMailView>(LANBEREL.Pfr.Module.Constants.ViewNames.WriteMailView);
			_container.RegisterType<object, PfrDocumentsListView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrDocumentsListView);
			_container.RegisterType<object, DocumentsListFilterView>(LANBEREL.Pfr.Module.Constants.ViewNames.DocumentsListFilterView);
			_container.RegisterType<object, PfrInfoRequestParamsView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrInfoRequestParamsView);
			_container.RegisterType<object, PfrDepartmentListView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrDepartmentListView);
			_container.RegisterType<object, PfrDirtyDocumentsView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrDirtyDocumentsView);
			_container.RegisterType<object, DirtyDocumentsListFilterView>(LANBEREL.Pfr.Module.Constants.ViewNames.DirtyDocumentsListFilterView);
			_container.RegisterType<object, PfrSendDetailsView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrSendDetailsView);
			_container.RegisterType<object, PfrExchangeImportView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrExchangeImportView);
			_container.RegisterType<object, CoordinationFIOandSNILSView>(LANBEREL.Pfr.Module.Constants.ViewNames.CoordinationFIOandSNILSView);
			_container.RegisterType<object, OpenDetailsView>(LANBEREL.Pfr.Module.Constants.ViewNames.OpenDetailsView);

			// Новые по направлениям
			_container.RegisterType<object, PfrIncludeDocumentView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrIncludeDocumentView);
			_container.RegisterType<object, PfrExchangeView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrExchangeView);
			_container.RegisterType<object, ExchangeDocumentView>(LANBEREL.Pfr.Module.Constants.ViewNames.ExchangeDocumentView);
			_container.RegisterType<object, PfrCheckView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrCheckView);
			_container.RegisterType<object, pfrDescView>(LANBEREL.Pfr.Module.Constants.ViewNames.pfrDescView);

			_container.RegisterType<object, SendClarificationView>(LANBEREL.Pfr.Module.Constants.ViewNames.SendClarificationView);
			_container.RegisterType<object, UpDateCheckXmlView>(LANBEREL.Pfr.Module.Constants.ViewNames.UpDateCheckXmlView);
			_container.RegisterType<object, UpdateCheckXmlErrorView>(LANBEREL.Pfr.Module.Constants.ViewNames.UpdateCheckXmlErrorView);
			_container.RegisterType<object, LayotEDVView>(LANBEREL.Pfr.Module.Constants.ViewNames.LayotEDVView);
			_container.RegisterType<object, PensionAssignmenView>(LANBEREL.Pfr.Module.Constants.ViewNames.PensionAssignmentView);
			_container.RegisterType<object, ConcesProfessionsView>(LANBEREL.Pfr.Module.Constants.ViewNames.ConcesProfessionsView);
			_container.RegisterType<object, InformationCollectionFormView>(LANBEREL.Pfr.Module.Constants.ViewNames.InformationCollectionFormView);
			_container.RegisterType<object, PfrResponceConfirmView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrResponceConfirmView);
			_container.RegisterType<object, AttachmentsListView>(LANBEREL.Pfr.Module.Constants.ViewNames.AttachmentsListView);
			_container.RegisterType<object, AttachmentView>(LANBEREL.Pfr.Module.Constants.ViewNames.AttachmentView);
			_container.RegisterType<object, PfrCompanyMailSettingsView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrCompanyMailSettingsView);
			_container.RegisterType<object, PfrCompanySynsView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrCompanySynsView);

			_container.RegisterType<object, PfrExchangeAttachmentsListView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrExchangeAttachmentsListView);

			_container.RegisterType <object, AnswerForRetroConvertionView>(LANBEREL.Pfr.Module.Constants.ViewNames.AnswerForRetroConvertionView);
			_container.RegisterType <object, PfrDirtyDetailsView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrDirtyDetailsView);

			_container.RegisterType <object, Views.ChangeExchangeStatusView>(LANBEREL.Pfr.Module.Constants.ViewNames.ChangeExchangeStatusView);

			_container.RegisterType<object, WorkerStateRequestView>(LANBEREL.Pfr.Module.Constants.ViewNames.WorkerStateRequestView);
			_container.RegisterType<object, PfrSendStatementView>(LANBEREL.Pfr.Module.Constants.ViewNames.PfrSendStatementView);
			// SzvTdNotifyView gets only an unnamed registration of its own type, so resolving
			// object by a view name will not find it.
			_container.RegisterType<SzvTdNotifyView>();
		}

		/// <summary>
		/// Init runs on the singleton repository, so whatever it loads stays available to every
		/// later resolve of IPfrReportingStatisticRepository.
		/// </summary>
		private void FillCache()
		{
			ReportProgress("Сбор информации об отчетности...");
			// Получение информации об отчетности выполняется до открытия формы.
			var reportingService = _container.Resolve<IPfrReportingStatisticRepository>();
			reportingService.Init();
		}

		/// <summary>
		/// Hands the background scheduler to BackWorkUpdateConnectionParams, the only background
		/// job this module starts here.
		/// </summary>
		private void RunBackgroundWorks()
		{
			IBackgroundScheduler scheduler = _container.Resolve<IBackgroundScheduler>();

			BackWorkUpdateConnectionParams(scheduler);
		}

		#endregion
	}
}
