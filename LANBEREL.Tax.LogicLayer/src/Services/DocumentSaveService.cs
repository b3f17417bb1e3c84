/*
 * Chooses how a document is saved and how its data is checked before saving. It does this by
 * matching the document name and, for saving, also the KND and version. Both methods test their
 * rules in a fixed order and return a new object for the first rule that matches, ending in a
 * default. The services injected here are only handed on to those new objects. Nothing is kept
 * between calls, so each call gives a fresh strategy or checker.
 */
using System;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Сервис сохранения документа
    /// </summary>
    public class DocumentSaveService : IDocumentSaveService
    {
        /// <summary>
        /// Used only by the can-save checkers built in GetSaveValidator; the save strategies never
        /// receive it.
        /// </summary>
        private readonly ISearchParamEngineService _searchService;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IReportingDataManageService _reportingDataManageService;
        private readonly IAttachmentsService _attachmentsService;
        /// <summary>
        /// Consulted only for the NDS and registry strategies, with the same knd and version passed
        /// in; those two strategies get a content sync strategy instead of the reporting,
        /// attachment and logger services.
        /// </summary>
        private readonly IDocumentContentSyncFactory _syncFactory;
        /// <summary>
        /// Passed only to the IU_ZAPR strategy.
        /// </summary>
        private readonly IDocumentInfoFactory _infoFactory;
        protected readonly ILoggerFacade _logger;

        public DocumentSaveService(ISearchParamEngineService searchService, ITaxUoWService uowService, ITaxDalFacade dalFacade,
            IReportingDataManageService reportingDataManageService, IAttachmentsService attachmentsService, 
            IDocumentContentSyncFactory syncFactory, IDocumentInfoFactory infoFactory, ILoggerFacade logger)
        {
            this._searchService = searchService;
            this._uowService = uowService;
            this._dalFacade = dalFacade;
            this._reportingDataManageService = reportingDataManageService;
            this._attachmentsService = attachmentsService;
            this._syncFactory = syncFactory;
            this._logger = logger;
            this._infoFactory = infoFactory;
        }

        /// <summary>
        /// Возвращает стратегию сохранения документа для документа <paramref name="docName"/>
        /// </summary>
        /// <param name="docName">Имя документа</param>
        /// <returns>Стратегяи сохранения документа</returns>
        public IDocumentSaveStrategy GetSaveManagerFor(string docName, string knd, decimal version)
        {
            // Name rules come before the KND and version rules, so a NO_EDUPR, IU_ZAPR or IU_OBRNP
            // name keeps its own strategy even when its KND is 1151001 and its version is 5.04.
            if (docName.StartWithAny("NO_EDUPR"))
            {
                return new NoEduprSaveStrategy(_uowService, _dalFacade, _reportingDataManageService, _attachmentsService, _logger);
            }
            if (docName.StartWithAny("IU_ZAPR"))
            {
                return new IuZaprSaveStrategy(_uowService, _dalFacade, _reportingDataManageService, _attachmentsService, _infoFactory, _logger);
            }
            if (docName.StartWithAny("IU_OBRNP"))
            {
                return new IuObrNpSaveStrategy(_uowService, _dalFacade, _reportingDataManageService, _attachmentsService, _logger);
            }
            // KND 1151001 from version 5.04 on, for example 5.04 or 5.05, gets the NDS strategy;
            // 5.03 falls through to the later rules.
            if (knd == "1151001" && version >= 5.04m)
            {
                // The sync strategy is fetched for every call that reaches this branch, for
                // example knd "1151001" and version 5.05.
                return new NdsSaveStrategy(_uowService, _dalFacade, _syncFactory.GetSyncStrategyFor(knd, version));
            }
            // KO_RR documents use the registry strategy except for KNDs 1155127 and 1155218, which
            // fall back to the base strategy.
            if (docName.StartsWith("KO_RR") && knd != "1155127" && knd != "1155218")
            {
                // Reached only when the NDS rule did not match; a KO_RR name with KND 1151001 and
                // version 5.03 lands here.
                return new RegistrySaveStrategy(_uowService, _dalFacade, _syncFactory.GetSyncStrategyFor(knd, version));
            }
            // Default for every other case, for example KO_RR with KND 1155127, or an unmatched
            // name with KND 1151001 below 5.04.
            return new BaseDocSaveStrategy(_uowService, _dalFacade, _reportingDataManageService, _attachmentsService, _logger);
        }

        /// <summary>
        /// Возвращает объект проверяющий, могут ли быть сохранены данные
        /// </summary>
        /// <param name="documentName">Имя документа</param>
        /// <param name="catalog">каталог параметров поиска документа</param>
        /// <returns>ICanSaveChecker</returns>
        public ICanSaveChecker GetSaveValidator(string documentName, LANBEREL.Utility.Collections.IParamsCatalog<object> catalog)
        {
            // A null documentName throws here, because StartsWith is an instance call. The tests
            // run in order and the first match returns its checker.
            if (documentName.StartsWith("NO_BOUCHR6"))
            {
                return new NoBouchr6CanSaveChecker(_searchService);
            }
            else
                if (documentName.StartsWith("NO_BOUCHR3"))
                {
                    // Only this checker receives the parameter catalog; for every other name the
                    // catalog goes unused.
                    return new NoBouchr3CanSaveChecker(_searchService, catalog);
                }
                else
                    if (documentName.StartsWith("NO_BOUCHR10"))
                    {
                        return new NoBouchr10CanSaveChecker(_searchService);
                    }
                    else
                        if (documentName.StartsWith("NO_BOUCHR9"))
                        {
                            return new NoBouchr9CanSaveChecker(_searchService);
                        }
                        else
                            if (documentName.StartsWith("IU_ZAPR"))
                            {
                                return new IuZaprCanSaveChecker(_searchService);
                            }
                            else
                            {
                                // Any name that matches none of the prefixes above gets this
                                // checker.
                                return new TrivialCanSaveChecker();
                            }
        }
    }
}
