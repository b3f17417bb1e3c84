/*
 * Reads the document identifier through the search-parameter service and passes the stream to a
 * form-specific in-code check. Only identifier 1151155 has such a check here, and any other
 * document yields no errors.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.TalmetraCheck;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Repository.Entities;
using LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities.InCodeChecks;

namespace LANBEREL.Tax.FormInfrastructure.TALMETRA.Entities
{
    public class InCodeCheckStrategy : CompositeCheckStrategy
    {
        private readonly ISearchParamEngineService _searchParamEngineService;

        public InCodeCheckStrategy(ISearchParamEngineService searchParamEngineService)
        {
            _searchParamEngineService = searchParamEngineService;
        }

        public override bool CanTranslate { get { return false; } }
        public override IEnumerable<TalmetraCore.Entities.ITalmetraError> Check(Stream data)
        {
            var documentIdentifier = _searchParamEngineService.GetParamValue(data, TaxParamNames.DocIdentifier) as string;
            _searchParamEngineService.GetParamValue(data, TaxParamNames.DocLabel);

            IInCodeCheck check = null;
            // A null or non-string identifier fails this comparison and falls through to the empty
            // result.
            if (documentIdentifier == "1151155")
            {
                check = new InCodeCheck_1151155(_searchParamEngineService);
            }
            // Returning an empty sequence instead of null keeps callers that enumerate the result
            // working for forms without in-code checks.
            if (check == null)
                return Enumerable.Empty<TalmetraCore.Entities.ITalmetraError>();

            return check.Check(data);
        }
    }
}
