using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Поиск основного документа в пакете
    /// </summary>
    public interface IPFRExchangeMainDocumentSeeker
    {
        /// <summary>
        /// Получить главный документ в пакете
        /// </summary>
        /// <param name="exchange"></param>
        /// <param name="formRepository"></param>
        IDocument GetMainDocument(IDocumentExchange exchange, IPfrFormInfoRepository formRepository);
    }
}
