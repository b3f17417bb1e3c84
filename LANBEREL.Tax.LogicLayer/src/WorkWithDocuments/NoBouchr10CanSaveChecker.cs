/*
 * Save check that reads the ДейежЛиц parameter from the document content and reports a
 * missing-activity-type error when the value is null or empty.
 */
using System.IO;

using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Utility.Extensions;
using LANBEREL.Resources.Tax;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public class NoBouchr10CanSaveChecker : ICanSaveChecker
    {
        private ISearchParamEngineService _searchService;

        public NoBouchr10CanSaveChecker(ISearchParamEngineService searchService)
        {
            _searchService = searchService;
        }

        public IDocumentCanSaveResult CanSaveCheck(string documentName, Stream documentContent)
        {
            var mainRes = new DocumentCanSaveResult();
            // A value that is not a string also counts as missing, because the as cast then yields
            // null; at most one error is added.
            string activityType = _searchService.GetParamValue(documentContent, TaxParamNames.ДейежЛиц) as string;

            if (activityType.IsNullEmpty())
            {
                mainRes.AddErrorDescription(Text.ErrMissingActivityType);
            }

            return mainRes;
        }
    }
}
