/*
 * Runs desk-check controls for a document. It works out the form kind and version, asks the checks
 * info whether controls exist for that pair, and executes each declaration check found,
 * concatenating their results. Every declaration gets a fresh ControlRelationsEnvironment built
 * from the injected services. The Check overloads chain to the three-argument form, passing null
 * for related documents and the selection method. Because the document's content stream is read
 * repeatedly, its Position is reset to 0 before each read and after checking.
 */
using System;
using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Services;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Utility.Extensions;


namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Сервис проверки камеральных контролей
    /// </summary>
    public class CameralCheckService : ICameralCheckService
    {
        /// <summary>
        /// Информация о контролях
        /// </summary>
        private readonly IControlChecksInfo _checksInfo;

        /// <summary>
        /// Сервис поиска параметров
        /// </summary>
        private readonly ISearchParamEngineService _searchParamSvc;

        /// <summary>
        /// Провайдер доступа к данным
        /// </summary>
        private readonly ITaxDalFacade _dalFacade;

        /// <summary>
        /// Сервис представлений документа
        /// </summary>
        private readonly IDocumentRepresentationService _docRepService;

        /// <summary>
        /// Контейнер зависимостей
        /// </summary>
        private readonly Microsoft.Practices.Unity.IUnityContainer _container;

        /// <summary>
        /// Сервис единиц работы
        /// </summary>
        private readonly LANBEREL.Tax.DAL.Services.ITaxUoWService _uowService;

        /// <summary>
        /// Инициализация экземпляра
        /// </summary>
        /// <param name="checksInfo">Информация о контроле</param>
        public CameralCheckService(IControlChecksInfo checksInfo, ISearchParamEngineService searchParamSvc,
          IDocumentRepresentationService docRepService, ITaxDalFacade dalFacade, IUnityContainer container, LANBEREL.Tax.DAL.Services.ITaxUoWService uowService)
        {
            _checksInfo = checksInfo;
            _searchParamSvc = searchParamSvc;
            _dalFacade = dalFacade;
            _docRepService = docRepService;
            _container = container;
            _uowService = uowService;
        }

        /// <summary>
        /// Проверка, есть ли камеральный контроль для документа
        /// </summary>
        /// <param name="document">Документ</param>
        /// <returns>true, если есть камеральный контроль для документа</returns>
        public bool HasCheckFor(IDocument document)
        {
            // A null document yields false before its content stream is touched.
            if (document.IsNull())
                return false;

            string knd, version;
            GetKndAndVersion(document, out knd, out version);

            return _checksInfo.HasCheckFor(knd, version);
        }

        public IEnumerable<ICameralCheckResult> Check(IDocument document)
        {
            return Check(document, null);
        }

        public IEnumerable<ICameralCheckResult> Check(IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            return Check(document, relatedDocuments, null);
        }

        /// <summary>
        /// An empty list is returned when no controls are registered for the kind and version;
        /// either way the content is rewound so the caller receives the stream at its start.
        /// </summary>
        public IEnumerable<ICameralCheckResult> Check(IDocument document, IEnumerable<IDocument> relatedDocuments, SelectSIngleDeclarationMethod selectSingleDeclaration) 
        {
            var results = new List<ICameralCheckResult>();

            string knd;
            string version = string.Empty;
            GetKndAndVersion(document, out knd, out version);

            if (_checksInfo.HasCheckFor(knd, version))
            {
                results = this.CheckBase(document, knd, version, selectSingleDeclaration, relatedDocuments);
            }

            document.Content.Position = 0;
            return results;
        }

        /// <summary>
        /// Выполнить камеральный контроль
        /// </summary>
        /// <param name="document">Документ</param>
        private List<ICameralCheckResult> CheckBase(IDocument document, string knd, string version, 
            SelectSIngleDeclarationMethod selectSingleDeclaration, IEnumerable<IDocument> relatedDocuments)
        {
            var results = new List<ICameralCheckResult>();

            // Results are appended in the order the declarations are returned, so one declaration
            // may contribute several entries.
            foreach (var declaration in _checksInfo.GetDeclarationChecks(knd, version))
            {
                // The environment is rebuilt per declaration and bound to the document, so each
                // check starts from its own instance.
                var environment = new ControlRelationsEnvironment(
                    _docRepService, 
                    _dalFacade, 
                    _uowService, 
                    _searchParamSvc, 
                    selectSingleDeclaration);
                environment.SetDocument(document);

                // relatedDocuments and the selection method may be null when reached through the
                // shorter overloads; they are passed on unchanged.
                var result = declaration.Execute(environment, document, relatedDocuments);
                results.AddRange(result);
            }
            return results;
        }

        /// <summary>
        /// Reads the kind and version, leaving the content stream positioned at 0.
        /// </summary>
        private void GetKndAndVersion(IDocument document, out string knd, out string version)
        {
            knd = version = string.Empty;

            document.Content.Position = 0;

            // Kind precedence: the document's own Knd, then its Tax's Knd, then the value parsed
            // from content; Convert.ToString turns a null parameter value into an empty string.
            knd = document.Knd.IsNotNull() ? document.Knd :
              (document.Tax.With(t => t.Knd).IsNotNull() ? document.Tax.Knd :
                    Convert.ToString(
                        _searchParamSvc.GetParamValue(
                            document.Content,
                            TaxParamNames.DocKind)));

            document.Content.Position = 0;

            // Version always comes from content and is normalised to a dot, so "5,01" becomes
            // "5.01".
            version = Convert.ToString(
                _searchParamSvc.GetParamValue(
                    document.Content,
                    TaxParamNames.DocVersion)).Replace(',', '.');

            // Rewound again so callers reading the content next start at the beginning.
            document.Content.Position = 0;
        }
    }
}
