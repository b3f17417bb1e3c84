/*
 * Document exporter that can also export raw bytes under a file name, returning an
 * OperationStatus.
 */
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Repository;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments
{
	public interface IFsgsDocumentExporter:IDocumentExporter
	{
        OperationStatus Export(byte[] content, string fileName);
    }
}
