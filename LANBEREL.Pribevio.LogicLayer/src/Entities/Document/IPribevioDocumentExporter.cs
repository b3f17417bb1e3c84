namespace LANBEREL.Pribevio.LogicLayer.Entities.Document
{
    using LANBEREL.Infrastructure.Interface.DocumentExport;
    using LANBEREL.Repository;

    /// <summary>
    /// Специальный тип интерфейса для экспорта документа ФСС
    /// Нужно передавать готовую коллекцию байт в файл
    /// </summary>
    public interface IPribevioDocumentExporter : IDocumentExporter
    {
        /// <summary>
        /// Экспорт документа для ФСС
        /// </summary>
        /// <param name="content">Содержимое документа</param>
        /// <param name="fileName">Имя файла для создания</param>
        /// <returns>Возвращает статус операции</returns>
        OperationStatus Export(byte[] content, string fileName);
    }
}
