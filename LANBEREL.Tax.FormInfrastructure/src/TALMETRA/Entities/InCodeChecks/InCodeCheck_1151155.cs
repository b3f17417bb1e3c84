/*
 * Form-specific check that InCodeCheckStrategy creates when the document identifier equals
 * 1151155. It keeps the search-parameter service it was given at construction.
 */
using LANBEREL.TalmetraCheck.Utils;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.TalmetraCheck;

namespace LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities.InCodeChecks
{
    /// <summary>
    /// Проверки формы №1151155
    /// </summary>
    sealed partial class InCodeCheck_1151155 : IInCodeCheck
    {
        private readonly ISearchParamEngineService _searchParamEngineService;

        public InCodeCheck_1151155(ISearchParamEngineService searchParamEngineService)
        {
            _searchParamEngineService = searchParamEngineService;
        }
    }
}
