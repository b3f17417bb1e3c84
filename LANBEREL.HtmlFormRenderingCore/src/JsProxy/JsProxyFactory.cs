/*
 * Builds the proxies that JavaScript on a rendered form calls into. It holds services injected
 * once in its constructor and creates a fresh proxy on every call, handing each proxy only the
 * service it needs plus per-call arguments such as a parameter catalog, XML content, callbacks,
 * view mode or external actions. Nothing is cached, so callbacks and other per-call state belong
 * to the proxy built for that call.
 */
using FiasProxy;
using Microsoft.Practices.Prism.Events;
using LANBEREL.DictionaryRepository;
using LANBEREL.FormInfrastructure;
using LANBEREL.HtmlFormRenderingCore.JsProxy;
using LANBEREL.Infrastructure.Interface.Importers;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Services;
using System;
using System.Collections.Generic;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    /// <summary>
    /// Фабрика делегатов Js.
    /// </summary>
    internal class JsProxyFactory : IJsProxyFactory
    {
        #region Data

        private readonly ISerializableDictionaryService _dictionaryService;

        /// <summary>
        /// May be null; address proxies then answer false from CanUseAddressDictionary.
        /// </summary>
        private readonly IFiasRepository _fiasRepository;

        private readonly IWorkersDictionary _workersDictionary;

        /// <summary>
        /// Shared by every contractors proxy; they all publish their requests on this aggregator.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;

        private readonly IApplicationSettingsService _settingsService;

        private readonly I1110304PartExcelImporter _partExcelImporter1110304;

        private readonly I1125315PartExcelImporter _partExcelImporter1125315;

        private readonly IResourceService _resourceService;

        #endregion

        #region Constructors

        /// <summary>
        /// No argument is checked for null; each dependency is stored as given, and a null one
        /// fails only when a proxy built from it is used.
        /// </summary>
        public JsProxyFactory(ISerializableDictionaryService dictionaryService, IFiasRepository fiasRepository, IWorkersDictionary workersDictionary, IEventAggregator eventAggregator, IApplicationSettingsService settingsService, I1110304PartExcelImporter partExcelImporter1110304, I1125315PartExcelImporter partExcelImporter1125315, IResourceService resourceService)
        {
            _dictionaryService = dictionaryService;
            _fiasRepository = fiasRepository;
            _workersDictionary = workersDictionary;
            _eventAggregator = eventAggregator;
            _settingsService = settingsService;
            _partExcelImporter1110304 = partExcelImporter1110304;
            _partExcelImporter1125315 = partExcelImporter1125315;
            _resourceService = resourceService;
        }

        #endregion

        #region JsProxyFactory members

        /// <summary>
        /// Получить делегат для работы с параметрами.
        /// </summary>
        public IParametersJsProxy GetParametersProxy(IParamsCatalog<object> catalog)
        {
            // Each call wraps the given catalog in a new proxy; the catalog is not kept by the
            // factory.
            return new ParametersJsProxy(catalog);
        }

        /// <summary>
        /// Получить делегат для работы с данными xml.
        /// </summary>
        public IXmlJsProxy GetXmlProxy(byte[] xmlContent)
        {
            // The XML content is passed per call, so each proxy works on the array given to it.
            return new XmlJsProxy(xmlContent);
        }

        /// <summary>
        /// Получить делегат для работы со справочником.
        /// </summary>
        public IDictionaryJsProxy GetDictionaryProxy()
        {
            return new DictionaryJsProxy(_dictionaryService);
        }

        /// <summary>
        /// Получить делегат для работы с адресным справочником.
        /// </summary>
        public IAddressDictionaryJsProxy GetAddressDictionaryProxy(Action<string> executeJsCallback)
        {
            // The callback is bound to this proxy only; region lists come back through it from a
            // background task.
            return new AddressDictionaryJsProxy(_fiasRepository, executeJsCallback);
        }

        /// <summary>
        /// Получить делегат для работы с контекстом открытия решенииия.
        /// </summary>
        public IContextJsProxy GetContextProxy(ViewMode viewMode, Action<bool> onShowingStructureAction)
        {
            // The returned proxy maps CreateNew and GenerateNew both to "create" and throws for
            // any view mode it does not list.
            return new ContextJsProxy(viewMode, onShowingStructureAction);
        }

        /// <summary>
        /// Получить делегат для работы со списком сотрудников.
        /// </summary>
        public IWorkersJsProxy GetWorkersProxy(IParamsCatalog<object> catalog)
        {
            // Combines the shared workers directory with the catalog given for this call.
            return new WorkersJsProxy(_workersDictionary, catalog);
        }

        /// <summary>
        /// Получить делегат для работы со списком контрагентов.
        /// </summary>
        public IContractorsJsProxy GetContractorsProxy()
        {
            // Contractor data is not held by the proxy; it is requested through the event
            // aggregator on each call.
            return new ContractorsJsProxy(_eventAggregator);
        }


        public IResourcesJsProxy GetResourcesProxy()
        {
            // Built around the shared resource service.
            return new ResourcesJsProxy(_resourceService);
        }

        public ISettingsJsProxy GetSettingsProxy()
        {
            // Gives JavaScript read and write access to boolean settings through the shared
            // settings service.
            return new SettingsJsProxy(_settingsService);
        }

        public IExternalActionsJsProxy GetExternalActionsProxy(IEnumerable<IExternalAction> externalActions)
        {
            // A null list is accepted: Run then finds no action and throws its "not set"
            // exception.
            return new ExternalActionsJsProxy(externalActions);
        }

        #endregion
    }
}
