namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Синхронизация документов, выгружает в ИБС документы
    /// </summary>
    public interface IDocumentsSyncFacade : IDocumentsSyncFactory
    {
        /// <summary>
        /// Создать окружение для синхронизации документов
        /// </summary>
        /// <returns>
        /// Окружения для синхронизации документов
        /// </returns>
        IDocumentsSyncEnvironment CreateEnvironment();
    }
}
