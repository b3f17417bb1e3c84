using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Загружает документы в БД из ИБС
    /// </summary>
    public interface IDocumentsSync
    {
        /// <summary>
        /// Запускает синхронизацию документов
        /// </summary>
        /// <param name="environment">
        /// Параметры запуска синхронизации
        /// </param>
        void Run(IDocumentsSyncEnvironment environment);
    }
}
