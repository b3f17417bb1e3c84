/*
 * Turns a catalog of DocumentSaveParams into a configured strategy that performs the actual save.
 */
using LANBEREL.Utility.Collections;
using LANBEREL.Tax.LogicLayer.Enums;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    
    public interface IDocumentSaveStrategy
    {
        IConfiguredDocumentSaveStrategy Configure(IParamsCatalog<DocumentSaveParams> parameters);                      
    }
}
