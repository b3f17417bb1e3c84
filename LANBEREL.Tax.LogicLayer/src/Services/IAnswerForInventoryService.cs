/*
 * Reads and stores inventory answer data, built from a demand document and a source document.
 */
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.Services
{
    public interface IAnswerForInventoryService
    {
        IDataAnswerForInventory GetAnswerData(IDocument demandDocument, IDocument sourceDocument);
        void SaveAnswerData(IDataAnswerForInventory data, IDocument sourceDocument);
    }
}
