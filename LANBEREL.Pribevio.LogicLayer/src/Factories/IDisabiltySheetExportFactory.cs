namespace LANBEREL.Pribevio.LogicLayer.Factories
{
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Pribevio.LogicLayer.Work;

    /// <summary>
    /// Фабрика для создания сборщиков ELN формата
    /// </summary>
    public interface IDisabiltySheetExportFactory
    {
        /// <summary>
        /// Picks the ELN exporter from the given sheet, so the sheet's format version determines
        /// the output.
        /// </summary>
        IDisabiltySheetExporter CreateExporter(IDisabiltySheet disabiltySheet);
    }
}
