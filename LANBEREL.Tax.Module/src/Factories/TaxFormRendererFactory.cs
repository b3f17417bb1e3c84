/*
 * Creates the form renderer for a tax form, choosing an HTML renderer or a WPF (XAML) renderer
 * from the kind of form description or the form name. The constructor stores its injected services
 * and then fills a list of external actions, such as Excel imports for parts of particular forms
 * and a selection action. That same list is handed to every HTML renderer this factory creates;
 * WPF renderers get the validation callback instead. Each CreateRenderer overload does its work
 * inside a task started with Task.Factory.StartNew and hands that task back, so callers await the
 * renderer rather than receiving it directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.HtmlFormRenderingCore;
using LANBEREL.HtmlFormRenderingCore.FormRenderer;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Importers;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Configuration;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import;
using LANBEREL.Tax.Module.Actions;
using LANBEREL.Tax.Module.Views;
using LANBEREL.Tax.Repository;
using LANBEREL.Utility;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Services;
using LANBEREL.WpfFormEngine.Infrastructure.FormRendering;

namespace LANBEREL.Tax.Module.Factories
{
    /// <summary>
    /// Фабрика рендеринга форм ЭНП
    /// </summary>
    [Export(typeof (ITaxFormRendererFactory))]
    [Export(typeof (IFormRendererFactory<IFormInfo>))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class TaxFormRendererFactory : ITaxFormRendererFactory, IFormRendererFactory<IFormInfo>
    {
        /// <summary>
        /// Injected services are kept only so that the renderer overloads and AddActions can pass
        /// them on; the factory holds no other state of its own.
        /// </summary>
        private readonly IWpfFormRendererFactory _wpfRendererFactory;
        /// <summary>
        /// Filled once by AddActions in the constructor and never changed afterwards. Because the
        /// part is exported as Shared, every HTML renderer receives this same collection of action
        /// instances.
        /// </summary>
        private readonly ICollection<IExternalAction> _externalActions = new List<IExternalAction>();
        private readonly IFormSchemasFacade _schemasFacade;
        private readonly IHtmlFormRendererFactory _htmlRendererFactory;
        private readonly I1110304PartExcelImporter _partExcelImporter1110304;
        private readonly I1125315PartExcelImporter _partExcelImporter1125315;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private readonly IEventAggregator _eventAgregator;
        private readonly ITaxDalFacade _dalFacade;
        private readonly ITaxUoWService _uowService;
        private readonly ISearchParamEngineService _searchParam;
        private readonly IDispatcherService _dispatcherService;
        private readonly IDialogService _dialogService;

        /// <summary>
        /// default ctor
        /// </summary>
        public TaxFormRendererFactory(IWpfFormRendererFactory wpfRendererFactory, IFormSchemasFacade schemasFacade,    
            IHtmlFormRendererFactory htmlRendererFactory, I1110304PartExcelImporter partExcelImporter1110304,
            I1125315PartExcelImporter partExcelImporter1125315, IRegionManager regionManager,
            IHostContentFactory hostFactory, IEventAggregator eventAgregator, ITaxDalFacade dalFacade,
            ITaxUoWService uowService, ISearchParamEngineService searchParam, IDispatcherService dispatcherService, IDialogService dialogService)
        {
            _wpfRendererFactory = wpfRendererFactory;
            _schemasFacade = schemasFacade;
            _htmlRendererFactory = htmlRendererFactory;
            _partExcelImporter1110304 = partExcelImporter1110304;
            _partExcelImporter1125315 = partExcelImporter1125315;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _eventAgregator = eventAgregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _searchParam = searchParam;
            _dispatcherService = dispatcherService;
            _dialogService = dialogService;
            // Must run after every field above is assigned, because each action is built from
            // those fields; moving it earlier would pass nulls into the actions.
            AddActions();
        }

        /// <summary>
        /// создать рендерер для формы
        /// </summary>
        /// <param name="formInfo">экземпляр класса информации о форме</param>
        /// <param name="formParams">параметры формы</param>
        /// <param name="validationCallback">колбек валидации</param>
        public Task<IFormRenderer> CreateRenderer(IFormInfo formInfo, IParamsCatalog<Object> formParams,
            EventHandler<ValidationCallbackArgs> validationCallback = null)
        {
            // The choice of renderer and its construction both happen inside the started task, so
            // any exception from a renderer factory surfaces when the task is awaited, not at this
            // call.
            return Task.Factory.StartNew(() =>
            {
                IFormRenderer renderer;
                // Only the three HTML form description types go down the HTML path; any other
                // IFormInfo implementation is treated as a XAML form.
                if (formInfo is HtmlSchema || formInfo is HtmlIncludeDocument || formInfo is HtmlSchemaNonCreate) // формы на базе html
                {
                    renderer = _htmlRendererFactory.CreateRenderer(formInfo.NameCreator, formParams,
                        formInfo.FormResource, _externalActions);
                }
                else // xaml формы
                {
                    // XAML forms are validated against XSD schemas, so the schemas named by
                    // SchemaResource are resolved first and passed into the WPF renderer together
                    // with the optional validation callback.
                    var schemas = _schemasFacade.ResolveXsdSchemas(formInfo.SchemaResource);
                    renderer = _wpfRendererFactory.CreateRenderer(schemas, formInfo.NameCreator,
                        formInfo.FormResource,
                        formParams,
                        validationCallback);
                }
                return renderer;
            });
        }

        /// <summary>
        /// создать рендерер для формы
        /// </summary>
        /// <param name="formInfo">экземпляр класса информации о форме</param>
        /// <param name="formParams">параметры формы</param>
        /// <param name="mode">режим отображения формы</param>
        /// <param name="xml">xml представление</param>
        /// <param name="validationCallback">колбек валидации</param>
        public Task<IFormRenderer> CreateRenderer(IFormInfo formInfo, Utility.Collections.IParamsCatalog<Object> formParams, ViewMode mode, byte[] xml,
            EventHandler<ValidationCallbackArgs> validationCallback = null)
        {
            return Task.Factory.StartNew(() =>
            {
                IFormRenderer renderer;

                // Same type test as the overload without a view mode, but here the view mode and
                // the stored XML bytes are also passed so the renderer opens with existing data.
                if (formInfo is HtmlSchema || formInfo is HtmlIncludeDocument || formInfo is HtmlSchemaNonCreate) // формы на базе html
                {
                    renderer = _htmlRendererFactory.CreateRenderer(formInfo.NameCreator, formParams,
                       formInfo.FormResource, xml, mode, _externalActions);
                }
                else // xaml формы
                {
                    // As in the other XAML branch, schemas are resolved from SchemaResource before
                    // the WPF renderer is created, now also receiving the mode and the XML.
                    var schemas = _schemasFacade.ResolveXsdSchemas(formInfo.SchemaResource);
                    renderer = _wpfRendererFactory.CreateRenderer(schemas, formInfo.NameCreator, formInfo.FormResource,
                        formParams, mode, xml, validationCallback);
                }
                return renderer;
            });
        }

        /// <summary>
        /// создать рендерер для формы
        /// </summary>
        /// <param name="formName">Имя формы</param>
        /// <param name="formParams">параметры формы</param>
        /// <param name="mode">режим отображения формы</param>
        /// <param name="xml">xml представление</param>
        /// <param name="validationCallback">колбек валидации</param>
        public Task<IFormRenderer> CreateRenderer(string formName, IParamsCatalog<Object> formParams, ViewMode mode,
            byte[] xml, EventHandler<ValidationCallbackArgs> validationCallback = null)
        {
            return Task.Factory.StartNew(() =>
            {
                IFormRenderer renderer;
                // With only a name and no form description, the kind is inferred from the last
                // four characters: "Report.html" ends in "html" and goes to the HTML factory,
                // while "Report.xaml" or any other ending goes to the WPF factory.
                if (formName.Substring(formName.Length - 4) == "html")
                {
                    // No name creator is available here, so null is passed; the form name itself
                    // is used as the form resource.
                    renderer = _htmlRendererFactory.CreateRenderer(null, formParams,
                        formName, xml, mode, _externalActions);
                }
                else // xaml формы
                {
                    // Both the XSD schemas and the name creator are passed as null, since this
                    // overload has no IFormInfo to resolve them from; the form name serves as the
                    // form resource.
                    renderer = _wpfRendererFactory.CreateRenderer(null, null, formName,
                        formParams, mode, xml, validationCallback);
                }
                return renderer;
            });
        }

        /// <summary>
        /// добавляет доступные внешние действия
        /// </summary>
        private void AddActions()
        {
            // The Part 7 and Part 10 actions also get the region manager and host factory, unlike
            // the Part 9 action and the importers for form 1125315, which need only the importer,
            // event aggregator and dialog service.
            _externalActions.Add(new Import1110304Part7ExcelAction(_partExcelImporter1110304, _regionManager, _hostFactory, _eventAgregator, _dialogService));
            _externalActions.Add(new Import1110304Part9ExcelAction(_partExcelImporter1110304, _eventAgregator, _dialogService));
            _externalActions.Add(new Import1110304Part10ExcelAction(_partExcelImporter1110304, _regionManager, _hostFactory, _eventAgregator, _dialogService));
            _externalActions.Add(new Import1125315Part2ExcelAction(_partExcelImporter1125315, _eventAgregator, _dialogService));
            _externalActions.Add(new Import1125315Part3ExcelAction(_partExcelImporter1125315, _eventAgregator, _dialogService));
            _externalActions.Add(new Import1125315Part4ExcelAction(_partExcelImporter1125315, _eventAgregator, _dialogService));
            _externalActions.Add(new Import1125315Part5ExcelAction(_partExcelImporter1125315, _eventAgregator, _dialogService));
            // The only action that is given data access: it receives the DAL facade, the
            // unit-of-work service, the search parameter engine and the dispatcher service.
            _externalActions.Add(new Select1110301Action(_eventAgregator, _hostFactory, _regionManager, _dalFacade, _uowService, _searchParam, _dispatcherService));
            // The remaining Excel importers take only the event aggregator and dialog service and
            // are not given an importer service from this factory.
            _externalActions.Add(new Tax1125312_502ExcelImpoter(_eventAgregator, _dialogService));
            _externalActions.Add(new Tax1125309_502ExcelImpoter(_eventAgregator, _dialogService));
            _externalActions.Add(new Tax1125314_501ExcelImporter(_eventAgregator, _dialogService));
            _externalActions.Add(new Tax1125308_502ExcelImporter(_eventAgregator, _dialogService));
            _externalActions.Add(new Tax1125310_502ExcelImporter(_eventAgregator, _dialogService));
            _externalActions.Add(new Tax1125310_503ExcelImporter(_eventAgregator, _dialogService));
            _externalActions.Add(new Tax1125311_501ExcelImporter(_eventAgregator, _dialogService));
        }
    }
}
