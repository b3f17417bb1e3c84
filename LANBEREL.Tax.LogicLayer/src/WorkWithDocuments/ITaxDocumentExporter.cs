using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Repository;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Exporter that also accepts raw content with a file name.
    /// </summary>
    public interface ITaxDocumentExporter : IDocumentExporter
    {
        /// <summary>
        /// Получить разрешение на сохранение документа
        /// </summary>
        /// <param name="content">Контент документа</param>
        /// <param name="fileName">Имя файла</param>
        /// <returns>Статус выполнения операции</returns>
        OperationStatus Export(byte[] content, string fileName);
    }
}
