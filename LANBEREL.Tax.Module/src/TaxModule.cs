/*
 * Sets up the tax module of a Prism application at startup. It fills the Unity container with the
 * module's services, view models and views, runs queued one-off maintenance actions, subscribes
 * handlers to event-aggregator events, warms a reporting statistics cache and schedules background
 * jobs. InnerInitialize runs these steps in a fixed order, and the container is the state they
 * share: later steps resolve types that earlier steps registered. Container setup has three
 * stages: a common set first, then the demo or normal set chosen by a flag, then a second common
 * set that resolves services from both earlier stages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Importers;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.PrintDocuments;
using LANBEREL.PresentationLibrary;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Implementation;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities;
using LANBEREL.Tax.FormInfrastructure.ReportingPeriod;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.ControlChecks;
using LANBEREL.Tax.LogicLayer.DocumentValidation;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.IonOnline;
using LANBEREL.Tax.LogicLayer.MailExchange;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.Synchronization;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.UploadingGniAnswers;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.Module.Activities;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.EventHandlers;
using LANBEREL.Tax.Module.Factories;
using LANBEREL.Tax.Module.Navigation;
using LANBEREL.Tax.Module.ReportingInformationUpdaters;
using LANBEREL.Tax.Module.ReportingQueryUpdate;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Tax.Module.WorkWithDocuments.Attachments;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.Tax.Transport.UserDrivenProcessing;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility;

namespace LANBEREL.Tax.Module
{
	/// <summary>
	/// With OnDemand set to false, Prism loads and initializes this module as soon as the module
	/// catalog is processed, without waiting for an explicit load request.
	/// </summary>
	[Module( ModuleName = "TaxModule", OnDemand = false )]
	public class TaxModule : BaseTaxModule
	{
		/// <summary>
		/// Region manager used by AfterLoad to attach views to named regions and handed to the
		/// attachments service as an environment parameter.
		/// </summary>
		protected IRegionManager _regionManager;
		/// <summary>
		/// Event aggregator to which ConfigureEventHandling subscribes all of the module's
		/// handlers.
		/// </summary>
		protected IEventAggregator _eventAggregator;
		/// <summary>
		/// Logger that records each initialization stage, so a failed startup shows which step was
		/// reached last.
		/// </summary>
		private ILoggerFacade _logger;

		/// <summary>
		/// The container goes to the base class, which exposes it as _container; every registration
		/// and resolve in this class goes through it.
		/// </summary>
		public TaxModule( IUnityContainer container, IRegionManager regionManager, IEventAggregator eventAggregator, ILoggerFacade logger ) : base(container)
		{
			_logger = logger;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
		}

		/// <summary>
		/// Runs the startup stages in this order. Container configuration comes first because each
		/// later stage resolves services registered there. For example, ProcessPendingActions needs
		/// ITaxActivitiesSet, which only the normal or demo registration adds.
		/// </summary>
		protected override void InnerInitialize( )
		{
			_logger.Log(Text.ModuleInitStart, Category.Info, Priority.Medium);

			// IVariableResources must already be registered by the host, because its IsDemoMode
			// flag decides which registration branch ConfigureContainer takes.
			var variableResources = _container.Resolve<IVariableResources>();

			_logger.Log( "Конфигурирование контейнера...", Category.Info, Priority.Medium );
			ConfigureContainer( variableResources );

			_logger.Log( "Выполнение ожидающих действий...", Category.Info, Priority.Medium );
			// Pending actions run before event handlers are subscribed and before the statistics
			// cache is filled. Most of them run synchronously here and block the rest of
			// initialization until they finish.
			ProcessPendingActions( );

			_logger.Log( "Конфигурирование обработчиков событий...", Category.Info, Priority.Medium );
			ConfigureEventHandling( );

			_logger.Log( "Конфигурирование представлений...", Category.Info, Priority.Medium );
			RegisterViews( );

			_logger.Log(Text.StartFillCache, Category.Info, Priority.Medium);
			// The reporting statistics repository is initialized synchronously here, so module
			// startup waits for it.
			FillCache();

			RunBackgroundWorks( );

			// The exporter is added to the shared exporter set last. ITaxDocumentExporter has no
			// lifetime manager, so this resolve creates the one instance that the set keeps.
			var exportingSet = _container.Resolve<IDocumentExporterSet>( );
			exportingSet.RegisterExporter(_container.Resolve<ITaxDocumentExporter>());
		}

		/// <summary>
		/// Uses Prism view discovery: each factory runs when the named region is created, so a view
		/// is built only if the shell actually contains a region with that exact name.
		/// </summary>
		protected override void AfterLoad( )
		{
			_regionManager.RegisterViewWithRegion( "inf:CompaniesReportingSettingsTaxRegion", ( ) => _container.Resolve<CompanyReportingSettingsView>( ) );
			_regionManager.RegisterViewWithRegion( "inf:CompanyExchangeTaxRegion", ( ) => _container.Resolve<TaxCompanyMailSettingsView>( ) );
			_regionManager.RegisterViewWithRegion( "inf:CompanySyncTaxRegion", ( ) => _container.Resolve<TaxCompanySynsView>( ) );
		}

		/// <summary>
		/// Конфигурирование Unity контейнера
		/// </summary>
		private void ConfigureContainer( IVariableResources variableResources )
		{
			// The order of the three stages matters. The common "before" stage registers
			// ITaxSettingsService, which the normal and demo stages resolve. Those stages register
			// ITaxActivitiesSet and ITaxUoWService, which the "after" stage resolves.
			ConfigurerCommonBefore( );

			if ( variableResources.IsDemoMode )
				ConfigureContainerDemo( );
			else
				ConfigureContainerNormal( );

			ConfigurerCommonAfter( );
		}

		/// <summary>
		/// Registers the services that both configuration branches depend on. Most use
		/// ContainerControlledLifetimeManager, so the container creates one shared instance on
		/// first resolve.
		/// </summary>
		private void ConfigurerCommonBefore( )
		{
			// Maps a setting's target type to the object that converts its stored value. The map
			// is passed whole to the settings service constructor, so collection-valued settings
			// can be parsed.
			var  parseFuncForCollections = new Dictionary<System.Type, object>
				{
						{typeof (IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter()},
						{typeof (TaxDepartmentsMailInfo), new TaxDepartmentsMailInfo()}
				};

			// InjectionConstructor pins the constructor to one taking the unit-of-work service,
			// the infrastructure facade and the converter map. The first two come from the
			// container, and the map is passed as a fixed instance.
			_container.RegisterType<ITaxSettingsService, TaxSettingsService>(
					new ContainerControlledLifetimeManager(),
					new InjectionConstructor(new ResolvedParameter<IInfrastructureUoWService>(), new ResolvedParameter<IInfrastructureDalFacade>(), parseFuncForCollections ));
			_container.RegisterType<ISearchParamEngineService, TaxSearchParamEngineService>(new ContainerControlledLifetimeManager());

			_container.RegisterType<ITaxReportingPeriodSheduleRepository, TaxReportingPeriodSheduleRepository>( new ContainerControlledLifetimeManager() );
			_container.RegisterType<ITaxCompanyFormsRepository, TaxCompanyFormsRepository>( new ContainerControlledLifetimeManager( ) );

			_container.RegisterType<IFormSchemasFacade, FormSchemasFacade>( new ContainerControlledLifetimeManager() );
			_container.RegisterType<IDocInfrastructureStatusService, DocInfrastructureStatusService>( new ContainerControlledLifetimeManager( ) );
			
			_container.RegisterType<IContentTypeService, ContentTypeService>(new ContainerControlledLifetimeManager());

			_container.RegisterType<IFactorySchemaInfo, InfoFactory>( new ContainerControlledLifetimeManager() );
			_container.RegisterType<IGetFormsInfo, GetFormsInfo>( new ContainerControlledLifetimeManager() );

			_container.RegisterType<IReportingPeriodSet, ReportingPeriodSet>( new ContainerControlledLifetimeManager( ) );

			_container.RegisterType<ITaxReportingStatisticRepository, TaxReportingStatisticRepository>( new ContainerControlledLifetimeManager() );

			_container.RegisterType<IAutoCreationBuilderFactory, AutoCreationBuilderFactory>( new ContainerControlledLifetimeManager() );

			_container.RegisterType<LANBEREL.TalmetraCore.ITalmetraValidatingReaderFactory, LANBEREL.TalmetraCore.TalmetraValidatingReaderFactory>( new ContainerControlledLifetimeManager( ) );

			_container.RegisterType<ITaxCheckStrategyFactory, TaxCheckStrategyFactory>(new ContainerControlledLifetimeManager());

			_container.RegisterType<ISignerInfoFactory, SignerInfoFactory>( new ContainerControlledLifetimeManager( ) );

			_container.RegisterType<ITaxFormRendererFactory, TaxFormRendererFactory>( new ContainerControlledLifetimeManager() );
			// Without a lifetime manager this exporter is transient: each resolve produces a new
			// instance.
			_container.RegisterType<ITaxDocumentExporter, TaxDocumentExporter>( );
		}

		/// <summary>
		/// Runs after the branch-specific registrations because it resolves ITaxActivitiesSet,
		/// ITaxUoWService and ITaxDalFacade, which only those stages register. Besides registering
		/// types, it wires module callbacks into shared infrastructure services.
		/// </summary>
		private void ConfigurerCommonAfter( )
		{
			_container.RegisterType<ITaxTalmetraService, TaxTalmetraService>( new ContainerControlledLifetimeManager( ) );
			_container.RegisterType<ICameralCheckService, CameralCheckService>( new ContainerControlledLifetimeManager( ) );
			_container.RegisterType<LANBEREL.CameralCheckModel.Services.IDocumentRepresentationService, LANBEREL.CameralCheckModel.Services.DocumentRepresentationService>( new ContainerControlledLifetimeManager() );

			_container.RegisterType<IDocumentStatusService, DocumentStatusService>( new ContainerControlledLifetimeManager() );
			_container.RegisterType<IDocumentSaveService, DocumentSaveService>( new ContainerControlledLifetimeManager() );
			_container.RegisterType<IDocumentCopyBuilder, DocumentCopyBuilder>( new ContainerControlledLifetimeManager() );
			_container.RegisterType<IDocumentInfoFactory, DocumentInfoFactory>( new ContainerControlledLifetimeManager() );
			// AnswerForInventoryService is registered without a lifetime manager, so each consumer
			// gets its own instance, unlike the neighbouring singletons.
			_container.RegisterType<IAnswerForInventoryService, AnswerForInventoryService>();
			_container.RegisterType<IAttachmentsService, AttachmentsService>( new ContainerControlledLifetimeManager());
			_container.RegisterType<IIonOnlineInfoService, IonOnlineInfoService>( new ContainerControlledLifetimeManager() );

			_container.RegisterType<IIonPackageBuilder, IonPackageBuilder>( );
			_container.RegisterType<IIonOnlinePackageService, IonOnlinePackageService>( );

			_container.RegisterType<IProcurationService, ProcurationService>( );

			_container.RegisterType<ITransportLayerFacade, Transport.TransitionFacade>( new ContainerControlledLifetimeManager() );

			_container.RegisterType<IXMLConversionFactory, XMLConversionFactory>( );

			_container.RegisterType<IDocumentBusinessValidatorFactory, DocumentBusinessValidatorFactory>( new ContainerControlledLifetimeManager( ) );
			_container.RegisterType<IDocumentBusinessValidationService, DocumentBusinessValidationService>( new ContainerControlledLifetimeManager( ) );

			_container.RegisterType<IInventoryService, InventoryService>( );

			// View models are registered transient, so every view resolved later gets a fresh view
			// model.
			_container.RegisterType<ITaxLetterTypeViewModel, TaxLetterTypeViewModel>();
			_container.RegisterType<ITaxCompanyEditViewModel, TaxCompanyEditViewModel>();
			_container.RegisterType<ITaxCompanySelfRegistrationViewModel, TaxCompanySelfRegistrationViewModel>( );
			_container.RegisterType<ITaxRepresentedCompanyEditViewModel, TaxRepresentedCompanyEditViewModel>();
			_container.RegisterType<ITaxReportParamsViewModel, TaxReportParamsViewModel>();
			_container.RegisterType<ITaxLetterParamsViewModel, TaxLetterParamsViewModel>();
			_container.RegisterType<ITaxDocumentViewModel, TaxDocumentViewModel>();
			_container.RegisterType<ITaxGroupDistributionViewModel, TaxGroupDistributionViewModel>();
			_container.RegisterType<ITaxXmlDocumentViewModel, TaxXmlDocumentViewModel>();
			_container.RegisterType<ITaxSettingsViewModel, TaxSettingsViewModel>();

			_container.RegisterType<CommonTreeViewModel, CommonTreeViewModel>( );
			_container.RegisterType<RoutesGroupedTreeViewModel, RoutesGroupedTreeViewModel>( );
			_container.RegisterType<ITreeFactory, TreeFactory>( );
			_container.RegisterType<ITaxDocumentsListViewModel, TaxDocumentsListViewModel>();
			_container.RegisterType<ITaxDirtyDocumentsViewModel, TaxDirtyDocumentsViewModel>( );
			_container.RegisterType<IReadyToSendDocumentsViewModel, ReadyToSendDocumentsViewModel>( );
			_container.RegisterType<IExchangeDetailsViewModel, ExchangeDetailsViewModel>();
			_container.RegisterType<IExchangeCommentViewModel, ExchangeCommentViewModel>();
			_container.RegisterType<IChangeExchangeStatusViewModel, ChangeExchangeStatusViewModel>();
			_container.RegisterType<IExchangeDocumentViewModel, ExchangeDocumentViewModel>( );
			_container.RegisterType<ITaxDocumentsListFilterViewModel, TaxDocumentsListFilterViewModel>();
			_container.RegisterType<ICompanyReportingSettingsViewModel, CompanyReportingSettingsViewModel>();
			_container.RegisterType<IAttachmentsListViewModel, AttachmentsListViewModel>();
			_container.RegisterType<ITaxDirtyDocumentsListFilterViewModel, TaxDirtyDocumentsListFilterViewModel>( );
			_container.RegisterType<IReadyToSendDocumentsFilterViewModel, ReadyToSendDocumentsFilterViewModel>();
			// The interface and the implementation are mapped exactly as written, although their
			// names differ.
			_container.RegisterType<IFNSDistributionViewModel, ZENDATRADistributionViewModel>();
			_container.RegisterType<ISendClarificationViewModel, SendClarificationViewModel>();
			_container.RegisterType<IProcurationViewModel, ProcurationViewModel>( );
			_container.RegisterType<IDocumentsExpressImportViewModel, DocumentsExpressImportViewModel>();
			_container.RegisterType<ITaxAddDocumentViewModel, TaxAddDocumentViewModel>();
			_container.RegisterType<INO_NDFL2_RegistryViewModel, NO_NDFL2_RegistryViewModel>();
			_container.RegisterType<ITaxIncludeDocumentViewModel, TaxIncludeDocumentViewModel>();
			_container.RegisterType<ITaxDeclarationViewModel, TaxDeclarationViewModel>();
			_container.RegisterType<ITaxReportingDatasViewModel, TaxReportingDatasViewModel>();
			_container.RegisterType<IBuhAttachmentsViewModel, BuhAttachmentsViewModel>();
			_container.RegisterType<IKnd042AttachmentsViewModel, Knd042AttachmentsViewModel>();
			_container.RegisterType<ITaxCompanyMailSettingsViewModel, TaxCompanyMailSettingsViewModel>();
			_container.RegisterType<ITaxTextDocumentViewModel, TaxTextDocumentViewModel>();
			_container.RegisterType<ITaxCompanySynsViewModel, TaxCompanySynsViewModel>();
			_container.RegisterType<ITaxAdditionalDocumentViewModel, TaxAdditionalDocumentViewModel>();
			_container.RegisterType<IDocumentTalmetraCheckViewModel, DocumentTalmetraCheckViewModel>();
			_container.RegisterType<IDocumentCameralCheckViewModel, DocumentCameralCheckViewModel>();
			_container.RegisterType<IAnswerForInventoryViewModel, AnswerForInventoryViewModel>();
			_container.RegisterType<ITaxDocumentChecksViewModel, TaxDocumentChecksViewModel>();
			_container.RegisterType<ITaxRequirementAttachmentsListViewModel, TaxRequirementAttachmentsListViewModel>();
			_container.RegisterType<ITaxIncomingDocumentAttachmentsListViewModel, TaxIncomingDocumentAttachmentsListViewModel>();
			_container.RegisterType<IContractorsListViewModel, ContractorsListViewModel>();
			_container.RegisterType<ITaxDirtyDetailsViewModel, TaxDirtyDetailsViewModel>();
			_container.RegisterType<ITaxRoutesChooseViewModel, TaxRoutesChooseViewModel>();
			_container.RegisterType<ITaxTreeSettingsViewModel, TaxTreeSettingsViewModel>();
			_container.RegisterType<ITaxSignerOptionsViewModel, TaxSignerOptionsViewModel>();
			_container.RegisterType<ITaxUpdateSonoViewModel, TaxUpdateSonoViewModel>();
			_container.RegisterType<ITaxRouteForTaxCodeViewModel, TaxRouteForTaxCodeViewModel>();
			_container.RegisterType<IImpossPresentAttachmentsViewModel, ImpossPresentAttachmentsViewModel>();
			_container.RegisterType<ISimpleBuhReorgAttachmentsViewModel, SimpleBuhReorgAttachmentsViewModel>();
			_container.RegisterType<ITaxCompanyImportParamsViewModel, TaxCompanyImportParamsViewModel>();
			_container.RegisterType<ITaxMonitoringAttachViewModel, TaxMonitoringAttachViewModel>();
			_container.RegisterType<ITax1110304PartImportViewModel, Tax1110304PartImportViewModel>();
			_container.RegisterType<IPricingMessageViewModel, PricingMessageViewModel>();
			_container.RegisterType<ITaxChoose1110301ViewModel, TaxChoose1110301ViewModel>();
			_container.RegisterType<IPredostMotivMnenViewModel, PredostMotivMnenViewModel>();
			_container.RegisterType<ITaxCompanySelectImportViewModel, TaxCompanySelectImportViewModel>();
			_container.RegisterType<IUnloadDocumentsFilterViewModel, UnloadDocumentsFilterViewModel>( );
			_container.RegisterType<IInventoryAttachViewModel, InventoryAttachViewModel>();
			// Инвентаризация
			_container.RegisterType<IInventoryPersonalParamsViewModel, InventoryPersonalParamsViewModel>();

			_container.RegisterType<IGreetingViewModel, GreetingViewModel>( );
			_container.RegisterType<IExtraRequisitesViewModel, ExtraRequisitesViewModel>( );

			_container.RegisterType<IIonOnlineDocumentsViewModel, IonOnlineDocumentsViewModel>( );
			_container.RegisterType<IIonOnlineWizardViewModel, IonOnlineWizardViewModel>( );

			_container.RegisterType<ITaxInfoRequestParamsViewModel, TaxInfoRequestParamsViewModel>( );

			// Фабрики
			_container.RegisterType<ITaxViewFactory, TaxViewFactory>( );
			// One shared module environment instance per container.
			_container.RegisterType<ITaxModuleEnvironment, TaxModuleEnvironment>( new ContainerControlledLifetimeManager( ) );

			_container.RegisterType<IDocumentParamsCatalogFactory, DocumentParamsCatalogFactory>( );

			_container.RegisterType<IAttachmentsDialogFactory, AttachmentsDialogFactory>();

			// Stores the dialog factory in a static member so code outside the container can open
			// attachment dialogs. It must follow the registration on the line above, or the
			// resolve would fail.
			OpenAttachmentsFunctions.DialogFactory = _container.Resolve<IAttachmentsDialogFactory>();

			_container.RegisterType<ICheckProxyFactory, CheckProxyFactory>();

			// Registered as a ready-made instance, so the control checks data is loaded and the
			// logic object built right now, during startup, rather than on first use.
			_container.RegisterInstance<IControlChecksInfo>(new ControlChecksInfoLogic(ControlChecksInfoXml.Load(), _container));

			// The document-to-object map is also loaded eagerly and shared as a single instance.
			_container.RegisterInstance<IDocToObjRepresentationMap>(DocumentsMaps.Load());

			// Обработка ошибок
			_container.RegisterType<IIonRequestErrorTranslator, IonRequestErrorTranslator>( new ContainerControlledLifetimeManager() );

			// Счетчики
			_container.RegisterType<ICountersCalculator, QueryableCountersCalculator>( );

			// Обмен фнс
			_container.RegisterType<IMailClientFactory, MailClientFactory>( );

			_container.RegisterType<ITaxConnectionImporter, TaxConnectionImporter>( new ContainerControlledLifetimeManager( ) );
			// The empty InjectionConstructor forces the parameterless constructor, so the
			// container injects nothing into this service.
			_container.RegisterType<IReportingDataManageService, ReportingDataManageService>( new ContainerControlledLifetimeManager( ), new InjectionConstructor() );
			_container.RegisterType<IOrderFillingFactory, OrderFillingFactory>();
			// The generic renderer-factory interface is mapped to the same class used for
			// ITaxFormRendererFactory. Because this mapping is transient and that one is a
			// singleton, the two interfaces yield different instances.
			_container.RegisterType<LANBEREL.FormInfrastructure.FormRendering.IFormRendererFactory<IFormInfo>, TaxFormRendererFactory>( );
			_container.RegisterType<IDocumentContentSyncFactory, DocumentContentSyncFactory>( );
			_container.RegisterType<IGniAnswerUploaderFactory, GniAnswerUploaderFactory>( );

			_container.RegisterType<IFileNameTransformsFactory, FileNameTransformsFactory>( );
			_container.RegisterType<IDocumentTransformFactory, DocumentTransformFactory>( );
			_container.RegisterType<ISendDocumentsBuilderFactory, SendDocumentsBuilderFactory>( );

			// Tells the shared document importer whether the tax module can take a document. The
			// activity is fetched once here and is replaced later whenever
			// UpdateDocumentImporterEvent arrives.
			var documentImportator = _container.Resolve<IDocumentImporter<string>>();
			documentImportator.RegCanImportActivity(_container.Resolve<ITaxActivitiesSet>().GetCanDocImportActivity());
			// The group import check is registered as a factory that receives a progress report.
			// The inner callback receives document paths and a company chooser, and it must return
			// a ready import view.
			documentImportator.RegCanImportGroupActivity(progressReport =>
				_container.Resolve<ITaxActivitiesSet>().GetCanDocsGroupImportActivity(
					(docPathes, chooseCompanyFunc) =>
					{
						// Holds the view built on the UI thread. It stays null until the
						// dispatcher delegate below has run.
						DocumentsExpressImportView taxDocumentsImportParamsView = null;

						// The view and its view model are WPF objects, so they are created through
						// the UI dispatcher. The local variable is read only after this call
						// returns.
						UIThreadDispatcher.Instance.Invoke(() =>
						{
							taxDocumentsImportParamsView = _container.Resolve<DocumentsExpressImportView>( );

							// Hands the paths, the company chooser and the caller's progress
							// report to the view model before the view goes back to the importer.
							taxDocumentsImportParamsView.ViewModel.SetDocumentGroupImportParams(
									docPathes,
									chooseCompanyFunc,
									progressReport);
						}, DispatcherPriority.Normal );

						return taxDocumentsImportParamsView;
					} ));

			// The tree factory and settings service are resolved once, and the lambda below
			// captures them, so each call reuses the same instances.
			var taxTreeFactory = _container.Resolve<ITreeFactory>( );
			var settings = _container.Resolve<ITaxSettingsService>( );
			// Adds a tax node builder to the infrastructure tree. For each company it looks up an
			// available tax connection and builds the subtree, or returns null so that no tax node
			// appears.
			_container.Resolve<ITreeViewNodeService>( )
				.RegistrateInfrastructureTreeAddConnectionFunction(company =>
				{
					var taxTreeConnection = GetTaxConnectionForCompany(company);
					// The grouping mode is read from settings on each call, not at registration
					// time. The stored int is cast straight to TreeGroupMode.
					var groupMode = (TreeGroupMode)settings.GetSetting<int>( "tax:TreeGroupMode" );
					if (taxTreeConnection != null)
						return taxTreeFactory.Create(taxTreeConnection, groupMode);

					return null;
				}, ModuleType.Tax);

			_container.Resolve<IModuleTreeSettingsViewsSet>( ).RegView(( ) => _container.Resolve<TaxTreeSettingsView>( ) );

			// Resolves the concrete class, gives it the region manager as an environment
			// parameter, and then registers that object as the instance for IAttachmentsService.
			// This replaces the earlier type mapping, so later resolves of the interface return
			// this configured object.
			IAttachmentsService attachmentService = _container.Resolve<AttachmentsService>( );
			attachmentService.RegisterEnvironmentParam("TaxAttachmentsParamNames:RegionManager", _regionManager);
			_container.RegisterInstance<IAttachmentsService>( attachmentService );

			// Adds the document and exchange updaters to the shared reporting-information updater
			// set.
			var reportingInfoUpdator = _container.Resolve<IReportingInfoUpdatersSet>( );
			reportingInfoUpdator.Register( _container.Resolve<DocumentInformationUpdater>( ) );
			reportingInfoUpdator.Register( _container.Resolve<ExchangeInformationUpdater>( ) );

			_container.Resolve<IReportingQueryUpdatersSet>( ).Register( _container.Resolve<ReportingQueryUpdater>( ) );

			// Gives the company importer the tax connection importer, a singleton registered
			// earlier in this method, so that importing a company can also import its tax
			// connection.
			_container.Resolve<ICompanyImporter>( ).SetRepConnImporter( _container.Resolve<ITaxConnectionImporter>() );

			_container.RegisterType<I1110304PartExcelImporter, Tax1110304PartExcelImporter>( );
			_container.RegisterType<I1125315PartExcelImporter, Tax1125315PartExcelImporter>( );
		}

		/// <summary>
		/// The production branch. The data facade, print facade, sync service, activities set and
		/// user-driven processing service are all singletons, and the unit-of-work service is one
		/// too.
		/// </summary>
		private void ConfigureContainerNormal( )
		{
			_container.RegisterType<ITaxDalFacade, TaxDalFacade>( new ContainerControlledLifetimeManager() );
			_container.RegisterType<ITaxUoWFactory, LANBEREL.Tax.DAL.Implimentation.Content.UoWFactory.TaxUoWFactory>();
			_container.RegisterType<ITaxUoWService, TaxUoWService>( new ContainerControlledLifetimeManager() );

			_container.RegisterType<IRequisitesViewModel, RequisitesViewModel>();
			_container.RegisterType<IResponceViewModel, ResponceViewModel>( );
			
			// The settings service was registered in the common "before" stage, so it can be
			// resolved here.
			var settings = _container.Resolve<ITaxSettingsService>( );

			// The print templates path is read once, at registration, and passed as a fixed
			// constructor argument to the singleton print service.
			_container.RegisterType<ITiffPrintService, TiffPrintService>(
					new ContainerControlledLifetimeManager( ),
					new InjectionConstructor( settings.PrintTemplatesDirectoryPath ) );

			_container.RegisterType<ITaxPrintFacade, TaxPrintFacade>( new ContainerControlledLifetimeManager() );

			_container.RegisterType<ISynchronizationClientFactory, WCFSynchronizationClientFactory>( new ContainerControlledLifetimeManager( ) );

			_container.RegisterType<ITaxSyncService, TaxSyncService>( new ContainerControlledLifetimeManager( ) );
			// The sync service is added through a factory, so the tax sync service is resolved
			// only when the shared sync service first calls it.
			_container.Resolve<ISyncService>( ).AddModuleSyncService( ModuleType.Tax,
					( ) => _container.Resolve<ITaxSyncService>( ) );

			_container.RegisterType<ITaxActivitiesSet, TaxActivitiesSet>( new ContainerControlledLifetimeManager() );

			_container.RegisterType<IUserDrivenProcessingService, UserDrivenProcessingService>( new ContainerControlledLifetimeManager( ) );
		}

		private void ConfigureContainerDemo( )
		{
			// The demo DAL, logic and sync assemblies are not part of this build (and demo mode is never
			// on): demo mode registers the normal implementations, except for the response view model.
			_container.RegisterType<ITaxDalFacade, TaxDalFacade>( new ContainerControlledLifetimeManager() );
			_container.RegisterType<ITaxUoWFactory, LANBEREL.Tax.DAL.Implimentation.Content.UoWFactory.TaxUoWFactory>();
			// Unlike the normal branch, this registration has no lifetime manager, so every
			// resolve of ITaxUoWService creates a new instance.
			_container.RegisterType<ITaxUoWService, TaxUoWService>( );

			_container.RegisterType<IRequisitesViewModel, RequisitesViewModel>();
			_container.RegisterType<IResponceViewModel, ResponseDemoViewModel>( );
			_container.RegisterType<ITiffPrintService, TiffPrintService>( new ContainerControlledLifetimeManager( ),
					new InjectionConstructor( _container.Resolve<ITaxSettingsService>( ).PrintTemplatesDirectoryPath ) );

			_container.RegisterType<ITaxPrintFacade, TaxPrintFacade>( new ContainerControlledLifetimeManager() );

			_container.RegisterType<ISynchronizationClientFactory, WCFSynchronizationClientFactory>( new ContainerControlledLifetimeManager( ) );
			_container.RegisterType<ITaxSyncService, TaxSyncService>( new ContainerControlledLifetimeManager( ) );
			_container.Resolve<ISyncService>( ).AddModuleSyncService( ModuleType.Tax,
					( ) => _container.Resolve<ITaxSyncService>( ) );

			_container.RegisterType<ITaxActivitiesSet, TaxActivitiesSet>( new ContainerControlledLifetimeManager() );

			_container.RegisterType<IUserDrivenProcessingService, UserDrivenProcessingService>( new ContainerControlledLifetimeManager( ) );
		}

		/// <summary>
		/// Runs the queued one-off actions of both pending action types. The Union drops entries
		/// that appear in both lists, and ToArray takes a snapshot, so RemoveAction can be called
		/// inside the loop without changing the sequence being enumerated.
		/// </summary>
		private void ProcessPendingActions( )
		{
			ReportProgress( "Выполнение ожидающих операций..." );
			var pendingActions = _container.Resolve<IPendingActionsService>( );
			var taxActivitiesSet = _container.Resolve<ITaxActivitiesSet>( );
			foreach ( var act in pendingActions.GetActionInfoByType( PendingActionType.Natsgalizapusk )
			                                   .Union(pendingActions.GetActionInfoByType( PendingActionType.NatsgalizapuskNotAutoRemove ) )
			                                   .ToArray() )
			{
				// Dispatches on the action's parameter string. A value that matches no case is
				// skipped and left in the pending list.
				switch (act.Params)
				{
					// Recomputes the tax year for stored documents with this KND code. It runs in
					// batches on a long-running task, so initialization does not wait for it.
					case "TaxUpdateYearPeriodKnd1110018":
						Task.Factory.StartNew(() =>
						{
							var uoWService = _container.Resolve<ITaxUoWService>();
							var taxDalFacade = _container.Resolve<ITaxDalFacade>();
							long count;
							// The total is counted once, up front, in its own scope. This count
							// decides how many batches the loop below runs.
							using (uoWService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
								count = taxDalFacade.Repositories.DocumentRepository.QueryCount(new TaxDocumentQueryParam
								{
									KndCollection = new[] {"1110018"}
								});

							// The batch size is 50. For example, a count of 120 gives batches of
							// 50, 50 and 20, after which count reaches 0 and the loop stops.
							var uploadCount = 50;
							// This is the offset of the next batch. Every document returned
							// advances it by exactly one, whether it was saved, skipped or failed.
							// Saved documents still match the KND filter, so the offset is what
							// stops them from being read again.
							var currSkipCount = 0;
							try
							{
								while(count > 0)
								{
									var currTakeCount = (int)Math.Min(count, uploadCount);
									count -= currTakeCount;


									// Each batch uses its own scope and commits once after all of
									// its documents have been handled.
									using (var scope = uoWService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
									{
										var repos = taxDalFacade.Repositories.DocumentRepository;
										var docs = repos.Query(new TaxDocumentQueryParam
										{
											KndCollection = new[] { "1110018" },
											SkipCount = currSkipCount,
											TakeCount = currTakeCount
										},
											taxDalFacade.Includes.DocumentIncludes.IncludeContent.With(taxDalFacade.Includes.DocumentIncludes.IncludeTax));

										foreach(var doc in docs)
                                        {
											try
											{
												// Only documents of the decimal version 4.01 are
												// rewritten. Any other version just advances the
												// offset.
												if (doc.Version == 4.01m)
												{
													// Rewinds the content stream so that parsing starts
													// at the beginning.
													doc.Content.Position = 0;
													var file = CameralCheckModel.Entities.NO_SRCHIS_1_082_00_04_01_01.NO_SRCHIS_1_082_00_04_01_01.Create(doc.Content);
													// If parsing yields nothing, the document is counted
													// as skipped and left unchanged.
													if (file.IsNull())
													{
														currSkipCount++;
														continue;
													}
													// Single throws unless there is exactly one Документ
													// element. DateTime.Parse uses the current culture.
													// Either failure falls through to the catch below,
													// which skips the document.
													var dateStart = DateTime.Parse(file.Документ.Single().СодПерСвед.ДатаСредСпЧисл);
													var taxYear = 0;
													// A start date of 1 January of year Y is assigned to
													// tax year Y−1, and any other date to year Y. For
													// example, 1 January of Y gives Y−1, and 15 March of
													// Y gives Y.
													if (dateStart.Month == 1 && dateStart.Day == 1)
														taxYear = dateStart.Year - 1;
													else
														taxYear = dateStart.Year;
													doc.Tax.Year = taxYear;
													// Along with the year, the period code is
													// overwritten with a fixed value before saving.
													doc.Tax.Order693PeriodCode = "34";
													repos.Save(doc);
												}
												currSkipCount++;
											} catch {
												currSkipCount++;
											}
										}

										scope.Commit();
									}
								}
							} catch {}
						}, TaskCreationOptions.LongRunning).ContinueWith(t =>
						{
							pendingActions.RemoveAction(act);
						});
						break;
					// The cases below run their activity synchronously on the initializing thread
					// with a background progress report. The action is removed only when the
					// activity reports Completed. Otherwise it is left in the pending list.
					case "TaxMoveTransfersContentToFiles":
						var moveTransfersContentToFilesActivity = taxActivitiesSet.GetMoveTransfersContentToFilesActivity();
						moveTransfersContentToFilesActivity.Run(new ProgressReportBackground());
						if (moveTransfersContentToFilesActivity.RunningStatus == ActivityRunningStatus.Completed)
							pendingActions.RemoveAction(act);

						break;
					case "UpdateSonoDictionary":
						// This action is removed before its activity starts, so it is dropped even
						// if the update then fails.
						pendingActions.RemoveAction(act);
						var updateSonoActivity = taxActivitiesSet.GetUpdateSonoActivity(UpdateMode.Update);
						// This action is run through the base class's ExecuteActivity, with null
						// as the second argument, rather than by calling Run directly.
						ExecuteActivity(updateSonoActivity, null);
						break;
					case "TaxRenameRequest":
						var taxRenameActivity = taxActivitiesSet.GetTaxRenameActivity();
						taxRenameActivity.Run(new ProgressReportBackground());
						if (taxRenameActivity.RunningStatus == ActivityRunningStatus.Completed)
							pendingActions.RemoveAction(act);
						break;
					case "UpdateDocumentToComplaint":
						var docToComplaintActivity = taxActivitiesSet.GetUpdateDocumentToComplaintActivity();
						docToComplaintActivity.Run(new ProgressReportBackground());
						if (docToComplaintActivity.RunningStatus == ActivityRunningStatus.Completed)
							pendingActions.RemoveAction(act);
						break;
					case "RecoveryComplaintToDocument":
						var activity = taxActivitiesSet.GetRecoveryComplaintToDocumentActivity();
						activity.Run(new ProgressReportBackground());
						if (activity.RunningStatus == ActivityRunningStatus.Completed)
							pendingActions.RemoveAction(act);
						break;
					case "TaxSetCanCustomSign":
						var signActivity = taxActivitiesSet.GetSetCanCustomSignActivity();
						signActivity.Run(new ProgressReportBackground());
						if (signActivity.RunningStatus == ActivityRunningStatus.Completed)
							pendingActions.RemoveAction(act);
						break;
					case "FillKndForRequirementAttachs":
						var attachActivity = taxActivitiesSet.GetFillKndForRequirementAttachsActivity();
						attachActivity.Run(new ProgressReportBackground());
						if (attachActivity.RunningStatus == ActivityRunningStatus.Completed)
							pendingActions.RemoveAction(act);
						break;
				}
			}
		}

		/// <summary>
		/// Subscribes module handlers, resolved from the container, to the shared events. Most run
		/// on the publisher's thread, while the ones given ThreadOption.BackgroundThread are run by
		/// Prism on a thread-pool thread.
		/// </summary>
		private void ConfigureEventHandling( )
		{
			_eventAggregator.GetEvent<CompanyForLetterSelectedEvent>( )
					.Subscribe( _container.Resolve<CompanyForLetterSelectedHandler>( ) );

			CompanyForEditLoadedEvent companyForEditLoadedEvent = _eventAggregator.GetEvent<CompanyForEditLoadedEvent>();
			// Company-for-edit handling is moved off the publisher's thread, so it cannot touch UI
			// objects directly.
			companyForEditLoadedEvent.Subscribe( _container.Resolve<CompanyForEditLoadedHandler>(), ThreadOption.BackgroundThread );

			_eventAggregator.GetEvent<MailActivityRequestEvent>()
					.Subscribe( _container.Resolve<MailActivityRequestHandler>( ) );

			_eventAggregator.GetEvent<UpdateActivityReqeustEvent>( )
			                .Subscribe( _container.Resolve<UpdateActivityReqeustEventHandler>( ) );

			_eventAggregator.GetEvent<RequestNextReportsEvent>( )
					.Subscribe( _container.Resolve<RequestNextReportsHandler>( ) );

			_eventAggregator.GetEvent<RequestPeriodsEvent>( )
					.Subscribe( _container.Resolve<RequestPeriodsEventHandler>( ) );

			_eventAggregator.GetEvent<FormExistEvent>( )
					.Subscribe( _container.Resolve<FormExistEventHandler>( ) );

			_eventAggregator.GetEvent<GetMessagesEvent>( )
					.Subscribe( _container.Resolve<GetErrorMessagesHandler>( ) );
			_eventAggregator.GetEvent<RequestActiveModulesForCompanyEvent>( )
					.Subscribe( _container.Resolve<RequestActiveModulesForCompanyEventHandler>( ) );

			_eventAggregator.GetEvent<NavigateToSendClarificationFilterEvent>( )
					.Subscribe( _container.Resolve<NavigateToSendClarificationFilterEventHandler>( ) );

			_eventAggregator.GetEvent<NavigateToReportCreationParamsEvent>()
					.Subscribe(_container.Resolve<NavigateToReportCreationParamsEventHandler>());

			CompanyForReportingSelectedEvent companyForReportingSelectedEvent = _eventAggregator.GetEvent<CompanyForReportingSelectedEvent>();
			companyForReportingSelectedEvent.Subscribe( _container.Resolve<CompanyForReportingSelectedEventHandler>() );
			
			_eventAggregator.GetEvent<ModuleForVerifyRequestSelectedEvent>()
				.Subscribe(_container.Resolve<ModuleForVerifyRequestSelectedHandler>());

			_eventAggregator.GetEvent<ShellLoadedEvent>()
				.Subscribe(_container.Resolve<ShellLoadedEventHandler>());

			_eventAggregator.GetEvent<SetAllViewedEvent>( )
					.Subscribe( _container.Resolve<SetAllViwedHandler>( ) );

			_eventAggregator.GetEvent<ExternalCreateDocument>( )
					.Subscribe( _container.Resolve<ExternalCreateDocumentEventHandler>( ) );

			_eventAggregator.GetEvent<GetExternalMigrationActivitiesEvent>( )
					.Subscribe( _container.Resolve<GetExternalMigrationActivitiesEventHandler>( ) );

			_eventAggregator.GetEvent<RemoveCompanyEvent>( )
					.Subscribe( _container.Resolve<RemoveCompanyEventHandler>( ) );

			_eventAggregator.GetEvent<UpdateCertExpireInfoEvent>()
			                .Subscribe(_container.Resolve<UpdateCertExpireInfoEventHandler>());

			_eventAggregator.GetEvent<RequestRepresentativePackagesInfoEvent>()
				.Subscribe(_container.Resolve<RequestRepresentativePackagesInfoEventHandler>());

			_eventAggregator.GetEvent<RequestSendedPackagesEvent>()
				.Subscribe(_container.Resolve<RequestSendedPackagesEventHandler>());

			_eventAggregator.GetEvent<RequestReportParamsEvent>()
				.Subscribe(_container.Resolve<RequestReportParamsEventHandler>());

			UpdateDocumentImporterEvent updateDocumentImporterEvent = _eventAggregator.GetEvent<UpdateDocumentImporterEvent>();
			// Subscribes a method of this module rather than a container-resolved handler, so the
			// event re-registers the importer's capability check.
			updateDocumentImporterEvent.Subscribe(UpdateDocumentImporter);

			RequestCompaniesModulesEvent requestCompaniesModulesEvent = _eventAggregator.GetEvent<RequestCompaniesModulesEvent>();
			// Handled on a background thread, like the company-for-edit and disabled-reporting
			// events.
			requestCompaniesModulesEvent.Subscribe( _container.Resolve<RequestCompaniesModulesEventHandler>( ), ThreadOption.BackgroundThread );

		    _eventAggregator.GetEvent<RequestKppEvent>()
		        .Subscribe(_container.Resolve<RequestKppEventHandler>());

		    _eventAggregator.GetEvent<RequestProcurationRepresentedEvent>()
		        .Subscribe(_container.Resolve<RequestProcurationRepresentedEventHandler>());

		    _eventAggregator.GetEvent<RequestSOSAbonentIdentifierEvent>()
		        .Subscribe(_container.Resolve<RequestSOSAbonentIdentifierEventHandler>());

			_eventAggregator.GetEvent<CompanyParamsImportEvent>( )
					.Subscribe( _container.Resolve<CompanyParamsImportEventHandler>( ) );

			_eventAggregator.GetEvent<GoToRequirementsEvent>( )
					.Subscribe( _container.Resolve<GoToRequirementsEventHandler>( ) );

			_eventAggregator.GetEvent<GetReportingInfoEvent>()
				.Subscribe(_container.Resolve<GetReportingInfoEventHandler>());

			_eventAggregator.GetEvent<GetReportingCountEvent>()
				.Subscribe(_container.Resolve<GetReportingCountEventHandler>());

			_eventAggregator.GetEvent<RequestDisabledReportingEvent>( )
					.Subscribe( _container.Resolve<RequestDisabledReportsEventHandler>(), ThreadOption.BackgroundThread );

			// The handler is kept in a local variable because, besides being subscribed, it is
			// called directly below.
			var requestReadyToSendHandler = _container.Resolve<RequestReadyToSendHandler>( );
			_eventAggregator.GetEvent<RequestReadyToSendEvent>( )
					.Subscribe( requestReadyToSendHandler );
			// Called once, right after subscribing, so the ready-to-send state is raised at
			// startup without waiting for an incoming request.
			requestReadyToSendHandler.RaiseReadyToSendChanged( );

			_eventAggregator.GetEvent<DocumentImportSuccessEvent>( )
					.Subscribe( _container.Resolve<DocumentImportSuccessEventHandler>( ) );
		}

		/// <summary>
		/// Ignores the event payload and replaces the importer's can-import activity with a newly
		/// obtained one, using the same call that ConfigurerCommonAfter makes at startup.
		/// </summary>
		private void UpdateDocumentImporter( object obj )
		{
			_container.Resolve<IDocumentImporter<string>>( ).RegCanImportActivity(
					_container.Resolve<ITaxActivitiesSet>( ).GetCanDocImportActivity( ) );
		}

		/// <summary>
		/// Registers views under the object type with names from ViewNames, so Prism region
		/// navigation can create them by name through Unity. A view registered without a name here
		/// is registered through the RegisterView extension instead.
		/// </summary>
		private void RegisterViews( )
		{
			_container.RegisterType<Object, TaxLetterTypeView>( ViewNames.TaxLetterTypeView );

			_container.RegisterType<Object, TaxReportCreationParamsView>( ViewNames.TaxReportCreationParamsView );

			_container.RegisterType<Object, TaxLetterParamsView>( ViewNames.TaxLetterParamsView );
			_container.RegisterType<Object, TaxCompanyEditView>( ViewNames.TaxCompanyEditView );
			_container.RegisterType<Object, TaxCompanySelfRegistrationView>( ViewNames.TaxCompanySelfRegistrationView );
			_container.RegisterType<Object, TaxRepresentedCompanyEditView>( ViewNames.TaxRepresentedCompanyEditView );
			_container.RegisterType<Object, TaxDocumentView>( ViewNames.TaxDocumentView );
			_container.RegisterType<Object, TaxXmlDocumentView>( ViewNames.TaxXmlDocumentView );
			_container.RegisterType<Object, TaxSettingsView>( ViewNames.TaxSettingsView );
			_container.RegisterType<Object, TaxDocumentsListView>( ViewNames.TaxDocumentsListView );
			_container.RegisterType<Object, DocumentsListFilterView>( ViewNames.DocumentsListFilterView );
			_container.RegisterType<Object, ExchangeDetailsView>( ViewNames.ExchangeDetailsView );
			_container.RegisterType<Object, ExchangeCommentView>( ViewNames.ExchangeCommentView );
			_container.RegisterType<Object, ChangeExchangeStatusView>( ViewNames.ChangeExchangeStatusView );
			_container.RegisterType<Object, ExchangeDocumentView>( ViewNames.ExchangeDocumentView );
			_container.RegisterType<Object, TaxDirtyDocumentsView>( ViewNames.TaxDirtyDocumentsView );
			_container.RegisterType<Object, ReadyToSendDocumentsView>( ViewNames.ReadyToSendDocumentsView );
			_container.RegisterType<Object, ProcurationView>( ViewNames.ProcurationView );
			_container.RegisterType<Object, CompanyReportingSettingsView>( ViewNames.CompanyReportingSettingsView );
			_container.RegisterType<Object, AttachmentsListView>( ViewNames.AttachmentsListView );
			_container.RegisterType<Object, DirtyDocumentsListFilterView>( ViewNames.DirtyDocumentsListFilterView );
			_container.RegisterType<Object, ReadyToSendDocumentsFilterView>( ViewNames.ReadyToSendDocumentsFilterView );
			_container.RegisterType<Object, ZENDATRADistributionView>( ViewNames.ZENDATRADistributionView );
			_container.RegisterType<Object, SendClarificationView>( ViewNames.SendClarificationView );
			_container.RegisterView<DocumentsExpressImportView>( );
			_container.RegisterType<Object, TaxAddDocumentView>( ViewNames.TaxAddDocumentView );
			_container.RegisterType<Object, TaxIncludeDocumentView>( ViewNames.TaxIncludeDocumentView );
			_container.RegisterType<Object, TaxGroupDistributionView>( ViewNames.TaxGroupDistributionView );
			_container.RegisterType<Object, TaxDeclarationView>( ViewNames.TaxDeclarationView );
			_container.RegisterType<Object, BuhAttachmentsView>( ViewNames.BuhAttachmentsView );
			_container.RegisterType<Object, ImpossPresentAttachmentsView>( ViewNames.ImpossPresentAttachmentsView );
			_container.RegisterType<Object, Knd042AttachmentsView>( ViewNames.Knd042AttachmentsView );
			_container.RegisterType<Object, TaxTextDocumentView>( ViewNames.TaxTextDocumentView );
			_container.RegisterType<Object, AnswerForInventoryView>( ViewNames.AnswerForInventoryView );
			_container.RegisterType<Object, TaxDirtyDetailsView>( ViewNames.TaxDirtyDetailsView );
			_container.RegisterType<Object, NO_NDFL2_RegistryView>( ViewNames.NO_NDFL2_RegistryView );
			_container.RegisterView<TaxReportingDatasView>( );

			_container.RegisterView<TaxCompanyMailSettingsView>();
			_container.RegisterView<TaxCompanySynsView>();
			_container.RegisterView<TaxRequirementAttachmentsListView>( );
			_container.RegisterView<TaxIncomingDocumentAttachmentsListView>( );
			_container.RegisterType<Object, TaxRoutesChooseView>( ViewNames.TaxRoutesChooseView );
			_container.RegisterView<TaxTreeSettingsView>( );
			// The view name constant does not repeat the class name here, so navigation must use
			// SignerOptionsView to reach TaxSignerOptionsView.
			_container.RegisterType<Object, TaxSignerOptionsView>( ViewNames.SignerOptionsView );
			_container.RegisterType<Object, TaxUpdateSonoView>( ViewNames.TaxUpdateSonoView );
			_container.RegisterType<Object, TaxRouteForTaxCodeView>( ViewNames.TaxRouteForTaxCodeView );
			_container.RegisterType<Object, Tax1110304PartImportView>( ViewNames.Tax1110304PartImportView );
			_container.RegisterType<Object, PricingMessageView>( ViewNames.PricingMessageView );
			_container.RegisterType<Object, TaxChoose1110301View>( ViewNames.Choose1110301View );
			_container.RegisterType<Object, PredostMotivMnenView>( ViewNames.PredostMotivMnenView );
			_container.RegisterType<Object, PredostMotivMnenChooseView>( ViewNames.PredostMotivMnenChooseView );

			_container.RegisterType<Object, TaxMonitoringAttachView>( ViewNames.TaxMonitoringAttachView );
			_container.RegisterType<Object, TaxCompanySelectImportView>( ViewNames.TaxCompanySelectImportView );
			_container.RegisterType<Object, UnloadDocumentsFilterView>( ViewNames.UnloadDocumentsFilterView );
			_container.RegisterType<Object, InventoryAttachmentsView>( ViewNames.InventoryAttachmentsView );
			_container.RegisterType<Object, InventoryPersonalParamsView>( ViewNames.InventoryPersonalParamsView );
			_container.RegisterType<Object, ChooseAttachmentTypeView>( ViewNames.ChooseAttachmentTypeView );

			_container.RegisterType<Object, TaxAdditionalDocumentView>( ViewNames.TaxAdditionalDocumentView );

			_container.RegisterType<Object, GreetingView>( ViewNames.GreetingView );
			_container.RegisterType<Object, RequisitesView>( ViewNames.RequisitesView );
			_container.RegisterType<Object, ExtraRequisitesView>( ViewNames.ExtraRequisitesView );
			_container.RegisterType<Object, ResponceView>( ViewNames.ResponceView );

			_container.RegisterType<Object, IonOnlineDocumentsView>( ViewNames.IonOnlineDocumentsView );
			_container.RegisterType<Object, IonOnlineWizardView>( ViewNames.IonOnlineWizardView );

			_container.RegisterType<Object, TaxInfoRequestParamsView>( ViewNames.TaxInfoRequestParamsView );
		}

		/// <summary>
		/// Initializes the statistics repository synchronously, with a progress message shown
		/// first.
		/// </summary>
		private void FillCache( )
		{
			ReportProgress("Сбор информации об отчетности...");

			_container.Resolve<ITaxReportingStatisticRepository>().Init();
		}

		/// <summary>
		/// Hands the background scheduler to the base class methods, which schedule connection
		/// parameter updates and tax template updates.
		/// </summary>
		private void RunBackgroundWorks( )
		{
			var jobScheduler = _container.Resolve<IBackgroundScheduler>( );

			BackWorkUpdateConnectionParams( jobScheduler );

			BackWorkUpdateTaxTemplates( jobScheduler );
		}

		/// <summary>
		/// Used by the tree callback. It returns the first available tax connection for the
		/// company's identifier, or null if the company has none.
		/// </summary>
		private IConnection GetTaxConnectionForCompany(ICompany company)
		{
			var taxUoWService = _container.Resolve<ITaxUoWService>();
			var taxDalFacade = _container.Resolve<ITaxDalFacade>();
			// Opens a new unit-of-work scope so that this query is independent of any scope the
			// caller may already have open.
			using (taxUoWService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
			{
				var companyId = company.Identifier;
				var result = taxDalFacade.Repositories.ConnectionRepository.Query(new ConnectionQueryParam()
				{
					IsAvailable = true,
					CompanyIdentifier = companyId
				}).FirstOrDefault();

				return result;
			}
		}
	}
}
