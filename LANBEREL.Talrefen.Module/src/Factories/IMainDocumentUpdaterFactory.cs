/*
 * Contract for choosing the document updater that applies to a given document.
 */
namespace LANBEREL.Talrefen.Module.Factories
{
    using LANBEREL.Talrefen.DAL.Entities;
    using LANBEREL.Talrefen.LogicLayer.WorkWithDocuments;

   
    public interface IMainDocumentUpdaterFactory
    {
        IDocumentUpdater GetUpdater(IDocument document);
    }
}
