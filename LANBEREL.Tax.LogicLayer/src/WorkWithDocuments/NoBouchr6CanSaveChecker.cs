/*
 * Save check that reads the КодОбесп parameter from the document content and reports a missing
 * financial security code when the value is null or empty.
 */
using System.IO;

using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Utility.Extensions;
using LANBEREL.Resources.Tax;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public class NoBouchr6CanSaveChecker : ICanSaveChecker
    {
        private ISearchParamEngineService _searchService;

        public NoBouchr6CanSaveChecker(ISearchParamEngineService searchService)
        {
            _searchService = searchService;
        }

        public IDocumentCanSaveResult CanSaveCheck(string documentName, Stream documentContent)
        {
            var mainRes = new DocumentCanSaveResult();
            // Non-string values count as missing through the as cast; the check adds at most one
            // error.
            string securityCode = _searchService.GetParamValue(documentContent, TaxParamNames.КодОбесп) as string;

            if (securityCode.IsNullEmpty())
            {
                mainRes.AddErrorDescription(Text.ErrMissingFinancialSecurityCode);
            }

            return mainRes;
        }
    }
}
