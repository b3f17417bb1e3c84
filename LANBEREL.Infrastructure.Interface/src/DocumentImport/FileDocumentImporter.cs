/*
 * Importer for file paths; the fallback name drops folder and extension, so "C:\in\r.xml" gives
 * "r".
 */
using System.IO;

namespace LANBEREL.Infrastructure.Interface.DocumentImport
{
    public class FileDocumentImporter : DocumentImporter<string>
    {
        protected override string GetImportedDocName(string importedDocInfo)
        {
            return Path.GetFileNameWithoutExtension(importedDocInfo);
        }
    }
}
