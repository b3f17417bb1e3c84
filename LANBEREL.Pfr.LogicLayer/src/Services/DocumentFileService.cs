using System.IO;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Выгрузка содержимого документа ПФР в файл.
    /// </summary>
    public class DocumentFileService : IFileService<IDocument>
    {
        /// <summary>
        /// The file is named after the document's own file name in the temporary folder.
        /// </summary>
        public string SaveToTempFile(IDocument entity)
        {
            return SaveToFile(entity, Path.GetTempPath(), Path.GetFileName(entity.FileName));
        }

        /// <summary>
        /// An existing file of that name is overwritten; the content is written from its start.
        /// </summary>
        public string SaveToFile(IDocument entity, string directory, string fileName)
        {
            Directory.CreateDirectory(directory);
            var path = Path.Combine(directory, fileName);
            var content = entity.Content;
            if (content.CanSeek)
            {
                content.Position = 0;
            }
            using (var file = File.Create(path))
            {
                content.CopyTo(file);
            }
            return path;
        }
    }
}
