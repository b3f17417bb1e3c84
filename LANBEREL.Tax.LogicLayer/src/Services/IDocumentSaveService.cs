/*
 * Supplies save strategies chosen by document name, KND and version, and pre-save validators built
 * from a parameter catalog.
 */
using LANBEREL.Utility.Collections;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;

namespace LANBEREL.Tax.LogicLayer.Services
{
    public interface IDocumentSaveService
    {
        IDocumentSaveStrategy GetSaveManagerFor(string docName, string knd, decimal version);
        ICanSaveChecker GetSaveValidator(string documentName, IParamsCatalog<object> catalog);
    }
}
