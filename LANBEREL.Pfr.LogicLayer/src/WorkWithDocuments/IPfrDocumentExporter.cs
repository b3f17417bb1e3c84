namespace LANBEREL.Pfr.LogicLayer.WorkWithDocuments
{
    using LANBEREL.Infrastructure.Interface.DocumentExport;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Repository;

    /// <summary>
    /// Экспортер документов ПФР.
    /// </summary>
    public interface IPfrDocumentExporter : IDocumentExporter
    {
        /// <summary>
        /// Экспорт пфр файла.
        /// </summary>
        /// <param name="content">
        /// Контент экпортируемого пфр файла.
        /// </param>
        /// <param name="fileName">
        /// Имя экпортируемого пфр файла.
        /// </param>
        /// <returns>
        /// Статус операции.
        /// </returns>
        OperationStatus Export(byte[] content, string fileName);
    }
}
