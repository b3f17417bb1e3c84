/*
 * Save check that reads two parameters, ДейежЛиц and ТипПодразд, from the document content and
 * reports one error for each that is null or empty.
 */
using System.IO;

using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Utility.Extensions;
using LANBEREL.Resources.Tax;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public class NoBouchr9CanSaveChecker : ICanSaveChecker
    {
        private ISearchParamEngineService _searchService;
        
        public NoBouchr9CanSaveChecker(ISearchParamEngineService searchService)
        {
            _searchService = searchService;
        }

        public IDocumentCanSaveResult CanSaveCheck(string documentName, Stream documentContent)
        {
            var mainRes = new DocumentCanSaveResult();

            string activityType = _searchService.GetParamValue(documentContent, TaxParamNames.ДейежЛиц) as string;
            string depType = _searchService.GetParamValue(documentContent, TaxParamNames.ТипПодразд) as string;

            // The two checks are independent. With both values missing, the result holds two
            // errors in this order, and GetErrorsSummary gives two lines.
            if (activityType.IsNullEmpty())
            {
                mainRes.AddErrorDescription(Text.ErrMissingActivityType);
            }

            if (depType.IsNullEmpty())
            {
                mainRes.AddErrorDescription(Text.ErrMissingDeptType);
            }

            return mainRes;
        }
    }
}
