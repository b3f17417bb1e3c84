/*
 * Save check that takes the financial security type code from an injected parameter catalog, not
 * from the document, and reports an error when the code is null or empty.
 */
using System.IO;

using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Collections;
using LANBEREL.Resources.Tax;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public class NoBouchr3CanSaveChecker : ICanSaveChecker
    {
        private ISearchParamEngineService _searchService;
        private IParamsCatalog<object> _catalog;

        public NoBouchr3CanSaveChecker(ISearchParamEngineService searchService, IParamsCatalog<object> catalog)
        {
            _searchService = searchService;
            _catalog = catalog;
        }

        public IDocumentCanSaveResult CanSaveCheck(string documentName, Stream documentContent)
        {
            var mainRes = new DocumentCanSaveResult();

            // A non-string value in the catalog counts as missing, because the as cast yields
            // null; the result then holds exactly one error.
            if ((_catalog.GetParameter(LANBEREL.FormInfrastructure.FormParams.FormParams.Tax.taxFinancialSecurityTypeCode) as string).IsNullEmpty())
            {
                mainRes.AddErrorDescription(Text.ErrMissingFinancialSecurityCode);
            }

            return mainRes;
        }
    }
}
