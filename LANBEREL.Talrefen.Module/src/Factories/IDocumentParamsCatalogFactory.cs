/*
 * Contract for building a parameter catalog for a document from a connection and an existing
 * catalog.
 */
namespace LANBEREL.Talrefen.Module.Factories
{
    using LANBEREL.Talrefen.DAL.Entities;
    using LANBEREL.Utility.Collections;

   
    public interface IDocumentParamsCatalogFactory
    {
        IParamsCatalog<object> CreateCatalog(IConnection connection, IParamsCatalog<object> catalog, IDocument document);
    }
}
