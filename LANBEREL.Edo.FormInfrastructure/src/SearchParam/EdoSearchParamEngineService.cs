using LANBEREL.FormInfrastructure.SearchParamEngine;

namespace LANBEREL.Edo.FormInfrastructure.SearchParam
{
    /// <summary>
    /// Реализация сервиса движка поиска для ПК Электронный обмен с контрагентами (ПК ЭОК)
    /// </summary>
    public class EdoSearchParamEngineService : SearchParamEngineService, IEdoSearchParamEngineService
    {
        /// <summary>
        /// Инициализация сервиса
        /// </summary>
        public override void Activate()
        {
            // The search engine is built from an XML map embedded in this assembly, so the
            // resource name must match the embedded file's namespace and path exactly.
            SearchEngine =
                new SearchParamEngine(
                    SearchParamEngineConfig.LoadFrom("LANBEREL.Edo.FormInfrastructure.SearchParamEngine.ParamsConfiguration.EdoParamMap.xml", GetType().Assembly));
        }
    }


}
