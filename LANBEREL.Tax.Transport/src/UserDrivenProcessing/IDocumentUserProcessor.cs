/*
 * Declares a single action that is run on one document.
 */
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.Transport.UserDrivenProcessing
{
    public interface IDocumentUserProcessor
    {
        void Run(IDocument document);
    }
}
