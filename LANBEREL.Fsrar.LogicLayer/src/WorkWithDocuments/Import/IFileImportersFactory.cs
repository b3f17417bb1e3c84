namespace LANBEREL.Fsrar.LogicLayer.WorkWithDocuments.Import
{
    /// <summary>
    /// Интерфейс для объектов, возвращающих импортеры.
    /// </summary>
    public interface IFileImportersFactory
    {
        /// <summary>
        /// Returns false with no importer when the file path matches no known import format.
        /// </summary>
        bool TryGetImporterBy(string importedFilePath, out IFileImporter importer);
    }
}
