using System.IO;

namespace LANBEREL.Utility.IO
{
    /// <summary>
    /// Работа с файлами и папками
    /// </summary>
    public interface IFileService
    {
        /// <summary>
        /// Открывает файл для чтения; <paramref name="lockFile"/> запрещает другим запись в файл, пока он открыт.
        /// </summary>
        Stream OpenFile(string path, bool lockFile = true);

        /// <summary>
        /// Создаёт (или перезаписывает) файл и открывает его для записи.
        /// </summary>
        Stream CreateFile(string path);

        void DeleteFile(string path);

        string[] GetFiles(string directory, string searchPattern);

        bool ExistDir(string path);

        void CreateDir(string path);

        /// <summary>
        /// Удаляет папку со всем содержимым.
        /// </summary>
        void DeleteDir(string path);
    }
}
