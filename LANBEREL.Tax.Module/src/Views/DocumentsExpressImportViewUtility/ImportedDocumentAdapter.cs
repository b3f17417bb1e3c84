using System.Globalization;
using System.IO;

namespace LANBEREL.Tax.Module.Views.DocumentsExpressImportViewUtility
{
    /// <summary>
    /// A file chosen for import: its path, the name shown (the file name at first) and its size in
    /// megabytes.
    /// </summary>
    public class ImportedDocumentAdapter : IImportedDocumentAdapter
    {
        public ImportedDocumentAdapter(string path)
        {
            DocumentPath = path;
            DocumentName = Path.GetFileName(path);
        }

        public string DocumentPath { get; private set; }

        public string DocumentName { get; set; }

        public string DocumentSizeMB
        {
            get
            {
                var info = new FileInfo(DocumentPath);
                return info.Exists
                    ? (info.Length / 1024d / 1024d).ToString("0.00", CultureInfo.CurrentCulture)
                    : string.Empty;
            }
        }
    }
}
