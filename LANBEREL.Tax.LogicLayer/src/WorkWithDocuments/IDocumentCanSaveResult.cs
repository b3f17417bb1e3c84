/*
 * Collects save-check error descriptions together with a success flag and a summary text.
 */
using System.Collections.Generic;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public interface IDocumentCanSaveResult
    {
        IEnumerable<string> ErrorDescriptions { get; }
        bool IsSuccess { get; }

        /// <summary>
        /// Its return type lets calls be chained.
        /// </summary>
        IDocumentCanSaveResult AddErrorDescription(string errDesrciption);

        string GetErrorsSummary();
    }
}
