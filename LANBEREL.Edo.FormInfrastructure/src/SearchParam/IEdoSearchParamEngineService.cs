using LANBEREL.FormInfrastructure.SearchParamEngine;

namespace LANBEREL.Edo.FormInfrastructure.SearchParam
{
    /// <summary>
    /// Сервис движка поиска параметров для ПК Электронный обмен с контрагентами (ПК ЭОК)
    /// </summary>
    public interface IEdoSearchParamEngineService : ISearchParamEngineService
    {
    }
}
