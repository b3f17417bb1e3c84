namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments
{
    using System.Collections.Generic;
    using LANBEREL.Pfr.DAL.Entities;

    /// <summary>
    /// Фабрика для создания синхронизаторов
    /// </summary>
    public interface IDocumentsSyncFactory
    {
        /// <summary>
        /// Создать синхронизатор для переданных документов
        /// </summary>
        /// <param name="docs">
        /// Выгружаемые документы
        /// </param>
        /// <returns>
        /// Синхронизатор выгрузки документов
        /// </returns>
        IDocumentsSync GetSyncFor(IEnumerable<IDocument> docs);
    }
}
