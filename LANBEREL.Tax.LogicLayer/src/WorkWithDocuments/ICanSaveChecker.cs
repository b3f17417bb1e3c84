/*
 * Checks whether a named document's content can be saved, returning a result with errors.
 */
using System.IO;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    public interface ICanSaveChecker
    {
        IDocumentCanSaveResult CanSaveCheck(string documentName, Stream documentContentStream);
    }
}
