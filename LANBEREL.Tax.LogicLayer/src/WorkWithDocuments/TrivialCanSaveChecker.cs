/*
 * Save check that always passes: it returns a new result with no errors, so IsSuccess is true.
 */
using System.IO;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public class TrivialCanSaveChecker: ICanSaveChecker
    {
        #region ICanSaveChecker Members

        public IDocumentCanSaveResult CanSaveCheck(string documentName, Stream documentContent)
        {
            
            return new DocumentCanSaveResult();
        }

        #endregion
    }
}
