/*
 * Extends the document exporter with export of raw bytes under a given file name.
 */
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Repository;

namespace LANBEREL.Fsrar.LogicLayer.WorkWithDocuments
{
    public interface IFsrarDocumentExporter : IDocumentExporter
    {
        OperationStatus Export(byte[] content, string fileName);
    }
}
