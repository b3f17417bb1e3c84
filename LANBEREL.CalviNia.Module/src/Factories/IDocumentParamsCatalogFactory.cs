/*
 * Contract for filling a form parameters catalog from a connection, an existing catalog or null,
 * and a document.
 */
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.Utility.Collections;

namespace LANBEREL.CalviNia.Module.Factories
{
    public interface IDocumentParamsCatalogFactory
    {
        IParamsCatalog<object> CreateCatalog(IConnection connection, IParamsCatalog<object> catalog, IDocument document);
    }
}
