using LANBEREL.Infrastructure.Interface.DocumentExport;

namespace LANBEREL.CalviNia.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Exports documents of Rostrud as spreadsheets.
    /// </summary>
    public interface ICalviNiaDocumentExporter : IDocumentExporter
    {
    }
}
