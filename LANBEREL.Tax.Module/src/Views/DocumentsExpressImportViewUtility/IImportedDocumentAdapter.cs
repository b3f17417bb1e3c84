/*
 * Describes a document picked for express import: its path, an editable name, and size text.
 */
namespace LANBEREL.Tax.Module.Views.DocumentsExpressImportViewUtility
{
    public interface IImportedDocumentAdapter
    {
        string DocumentPath { get; }

        string DocumentName { get; set; }

        string DocumentSizeMB { get; }

    }
}
