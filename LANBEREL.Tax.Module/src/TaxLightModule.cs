/*
 * Sets up the tax module in a Unity container. InnerInitialize registers the module's data access,
 * validation, transport, form, print and view services, most as one shared instance per container,
 * then resolves some of them in the same pass to connect the module to shared infrastructure. It
 * adds a tax sync service factory to ISyncService, reads the print template directory from
 * settings to build the TIFF print service, gives a mail-check work to the notify icon service,
 * and starts background works on the scheduler. Registration order matters: anything resolved
 * inside InnerInitialize must already be registered above the point where it is resolved.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Factory;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.ActivitiesScheduling;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Implementation;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure;
using LANBEREL.Tax.FormInfrastructure.Talmetra;
using LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.ReportingPeriod;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.ControlChecks;
using LANBEREL.Tax.LogicLayer.DocumentValidation;
using LANBEREL.Tax.LogicLayer.MailExchange;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.Synchronization;
using LANBEREL.Tax.LogicLayer.Work;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Send;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.UploadingGniAnswers;
using LANBEREL.Tax.Module.Factories;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Tax.Repository.Services;
using LANBEREL.Tax.Transport;
using LANBEREL.Utility.Collections;
using System;
using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.PrintDocuments;
using DocumentInfoFactory = LANBEREL.Tax.Module.DocumentInfoFactory;
using TaxSearchParamEngineService = LANBEREL.FormInfrastructure.SearchParamEngine.TaxSearchParamEngineService;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Tax.Module {

	/// <summary>
	/// Inherits _container and the BackWork helpers used in RunBackgroundWorks from BaseTaxModule;
	/// this class declares neither of them.
	/// </summary>
	public class TaxLightModule : BaseTaxModule {

        private IEventAggregator _eventAggregator;

        /// <summary>
        /// The container goes to the base constructor, and every registration below is made through
        /// the base class's _container field.
        /// </summary>
        public TaxLightModule(IUnityContainer container, IEventAggregator eventAggregator )
			: base(container) {
            
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Overrides the base class flag with a constant false; no other member here reads it.
        /// </summary>
        protected override bool UseSeparateThread
        {
            get
            {
                return false;
            }
        }

		/// <summary>
		/// Registrations that pass ContainerControlledLifetimeManager yield one shared instance per
		/// container. Registrations without a lifetime manager yield a new object on every Resolve.
		/// Re-registering an interface replaces its earlier mapping, so the last registration for a
		/// type wins.
		/// </summary>
		protected override void InnerInitialize() {
            this._container.RegisterType<ITaxDalFacade, TaxDalFacade>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<ITaxUoWFactory, LANBEREL.Tax.DAL.Implimentation.Content.UoWFactory.TaxUoWFactory>();
            this._container.RegisterType<ITaxUoWService, TaxUoWService>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<ITaxNotifyWorksSet, TaxNotifyWorksSet>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<IMailClientFactory, MailClientFactory>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<IDocumentBusinessValidatorFactory, DocumentBusinessValidatorFactory>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<IDocumentBusinessValidationService, DocumentBusinessValidationService>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<LANBEREL.Tax.LogicLayer.ControlChecks.ICheckProxyFactory, LANBEREL.Tax.Module.Factories.CheckProxyFactory>();
            this._container.RegisterType<ITaxReportingPeriodSheduleRepository, TaxReportingPeriodSheduleRepository>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<IDocumentSaveService, DocumentSaveService>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<IAutoCreationBuilderFactory, AutoCreationBuilderFactory>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<LANBEREL.TalmetraCore.ITalmetraValidatingReaderFactory, LANBEREL.TalmetraCore.TalmetraValidatingReaderFactory>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<ITaxCheckStrategyFactory, TaxCheckStrategyFactory>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<IContentTypeService, ContentTypeService>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<IAttachmentsService, AttachmentsService>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<IDocumentCopyBuilder, DocumentCopyBuilder>(new ContainerControlledLifetimeManager());
            // The empty InjectionConstructor makes Unity use ReportingDataManageService's
            // parameterless constructor instead of the constructor with the most parameters, so
            // nothing is injected into it.
            this._container.RegisterType<IReportingDataManageService, ReportingDataManageService>(new ContainerControlledLifetimeManager(),
                new InjectionConstructor());
             
            
            this._container.RegisterType<LANBEREL.CameralCheckModel.Services.IDocumentRepresentationService,
                LANBEREL.CameralCheckModel.Services.DocumentRepresentationService>(
                new ContainerControlledLifetimeManager());

            // ControlChecksInfoXml.Load() runs here, during initialization, not on first use. The
            // resulting logic object also receives the container itself, and RegisterInstance
            // hands that same object to every later resolve of IControlChecksInfo.
            this._container.RegisterInstance<LANBEREL.CameralCheckModel.
                Entities.IControlChecksInfo>(new Tax.
                    LogicLayer.ControlChecks.ControlChecksInfoLogic(ControlChecksInfoXml.Load(), _container));
            // The documents map is likewise loaded once at initialization and shared as a single
            // registered instance.
            this._container.RegisterInstance<LANBEREL.CameralCheckModel.Entities.IDocToObjRepresentationMap>(
                    LANBEREL.CameralCheckModel.Entities.DocumentsMaps.Load());


            this._container.RegisterType<ICameralCheckService,
                CameralCheckService>(
                new ContainerControlledLifetimeManager());

            this._container.RegisterType<LANBEREL.Tax.FormInfrastructure.Talmetra.ITaxTalmetraService, 
             TaxTalmetraService>(new ContainerControlledLifetimeManager());

            
            this._container.RegisterType<LANBEREL.Tax.LogicLayer.Services.ITransportLayerFacade,
              LANBEREL.Tax.Transport.TransitionFacade>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<LANBEREL.Tax.LogicLayer.Services.IDocInfrastructureStatusService,
                LANBEREL.Tax.LogicLayer.Services.DocInfrastructureStatusService>(new ContainerControlledLifetimeManager());
            
            this._container.RegisterType<LANBEREL.Tax.FormInfrastructure.Forms.IFactorySchemaInfo,
              LANBEREL.Tax.FormInfrastructure.Forms.InfoFactory>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<LANBEREL.Tax.FormInfrastructure.Forms.IGetFormsInfo,
                LANBEREL.Tax.FormInfrastructure.Forms.GetFormsInfo>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<LANBEREL.Tax.FormInfrastructure.ReportingPeriod.IReportingPeriodSet,
                LANBEREL.Tax.FormInfrastructure.ReportingPeriod.ReportingPeriodSet>(new ContainerControlledLifetimeManager());

            _container.RegisterType<LANBEREL.FormInfrastructure.SearchParamEngine.ISearchParamEngineService,
                TaxSearchParamEngineService >(new ContainerControlledLifetimeManager());


            this._container.RegisterType<LANBEREL.Tax.FormInfrastructure.Forms.IFormSchemasFacade, LANBEREL.Tax.FormInfrastructure.Forms.FormSchemasFacade>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<ITaxReportingStatisticRepository, TaxReportingStatisticRepository>(new ContainerControlledLifetimeManager());
            // These view models, factories and services have no lifetime manager, so each resolve
            // creates a fresh object and no state is shared between callers.
            this._container.RegisterType<IDocumentTalmetraCheckViewModel, DocumentTalmetraCheckViewModel>();
            this._container.RegisterType<IDocumentCameralCheckViewModel, DocumentCameralCheckViewModel>();
            this._container.RegisterType<ITaxDocumentChecksViewModel, TaxDocumentChecksViewModel>();
            this._container.RegisterType<IAnswerForInventoryService, AnswerForInventoryService>();
            this._container.RegisterType<IDocumentContentSyncFactory, DocumentContentSyncFactory>();
            this._container.RegisterType<IFileNameTransformsFactory, FileNameTransformsFactory>();
            this._container.RegisterType<IDocumentTransformFactory, DocumentTransformFactory>();
            this._container.RegisterType<IProcurationService, ProcurationService>();
            this._container.RegisterType<IGniAnswerUploaderFactory, GniAnswerUploaderFactory>();
            this._container.RegisterType<ISignerInfoFactory, SignerInfoFactory>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<IDocumentInfoFactory, DocumentInfoFactory>(new ContainerControlledLifetimeManager());
       

            _container.RegisterType<ISendDocumentsBuilderFactory, SendDocumentsBuilderFactory>();
            this._container.RegisterType<ITaxDocumentExporter, TaxDocumentExporter>();
            this._container.RegisterType<ITaxModuleEnvironment, TaxModuleEnvironment>(
                                                new ContainerControlledLifetimeManager());
            this._container.RegisterType<IDocumentParamsCatalogFactory, DocumentParamsCatalogFactory>();

            // Converter map for TaxSettingsService, keyed by the type of a setting. A setting
            // typed IEnumerable<DayOfWeek> maps to DaysOfWeekSettingsConverter, and
            // TaxDepartmentsMailInfo maps to an instance of its own type. Dictionary.Add throws on
            // a repeated key, so each type can appear only once.
            Dictionary<Type, object> converters = new Dictionary<Type, object>();
            converters.Add(typeof(IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter());
            converters.Add(typeof(TaxDepartmentsMailInfo), new TaxDepartmentsMailInfo());
            // InjectionConstructor picks the three-argument constructor. The two infrastructure
            // services are resolved from the container when the settings service is first built,
            // and the converters dictionary above is the third argument of that single instance.
            this._container.RegisterType<ITaxSettingsService, TaxSettingsService>(new ContainerControlledLifetimeManager(),
                new InjectionConstructor(
                    new ResolvedParameter<LANBEREL.Infrastructure.DAL.Services.IInfrastructureUoWService>(),
                    new ResolvedParameter<LANBEREL.Infrastructure.DAL.Facade.IInfrastructureDalFacade>(),
                    converters));

            this._container.RegisterType<ISynchronizationClientFactory, WCFSynchronizationClientFactory>(new ContainerControlledLifetimeManager());
            this._container.RegisterType<ITaxSyncService, TaxSyncService>(new ContainerControlledLifetimeManager());
            // Registers a delegate, not an object, so ITaxSyncService is resolved only when the
            // delegate is invoked. Because that service is a singleton, every invocation returns
            // the same object. ISyncService is not registered in this method, so it has to be in
            // the container already, or Resolve throws here.
            _container.Resolve<ISyncService>().AddModuleSyncService(ModuleType.Tax, () =>
            {
                return _container.Resolve<ITaxSyncService>();
            }
                );
            // Resolving the settings service here builds its singleton during initialization,
            // which is why it has to be registered above. The path value read at this point is the
            // one the TiffPrintService singleton is constructed with.
            ITaxSettingsService settingsService = _container.Resolve<ITaxSettingsService>();
            this._container.RegisterType<LANBEREL.PrintDocuments.ITiffPrintService, LANBEREL.PrintDocuments.TiffPrintService>(new ContainerControlledLifetimeManager(),
                new InjectionConstructor(settingsService.PrintTemplatesDirectoryPath));
            this._container.RegisterType<ITaxPrintFacade, TaxPrintFacade>(new ContainerControlledLifetimeManager());

            
            _container.RegisterType<ITaxViewFactory, TaxViewFactory>();
            _container.RegisterType<ITaxActivitiesSet, LANBEREL.Tax.Module.Activities.TaxActivitiesSet>(new ContainerControlledLifetimeManager());

            
            // The works run last because they resolve services such as ITaxNotifyWorksSet, which
            // must be registered first.
            RegisterWorks();
            RunBackgroundWorks();
        }

        /// <summary>
        /// Hands GetCheckMailWork of the shared works set to the notify icon service.
        /// INotifyIconService comes from the container and is not registered by this module.
        /// </summary>
        private void RegisterWorks()
        {
            var taxNotifyWorksSet = _container.Resolve<ITaxNotifyWorksSet>();
            var notifyIconService = _container.Resolve<INotifyIconService>();
            notifyIconService.RegisterWork(taxNotifyWorksSet.GetCheckMailWork);
        }

        /// <summary>
        /// Resolves the shared scheduler and passes it to two inherited helpers in a fixed order:
        /// connection parameters first, then tax templates.
        /// </summary>
        private void RunBackgroundWorks()
        {
            IBackgroundScheduler backWorks = _container.Resolve<IBackgroundScheduler>();

            BackWorkUpdateConnectionParams(backWorks);
            BackWorkUpdateTaxTemplates(backWorks);

        }
    }
}
