using System.IO;

namespace LANBEREL.Utility.IO
{
    /// <summary>
    /// Открытие файлов программами, связанными с ними в системе
    /// </summary>
    public interface IShellExecuteHelper
    {
        /// <summary>
        /// Открывает файл или папку.
        /// </summary>
        void Open(string path);

        /// <summary>
        /// Сохраняет содержимое во временный файл "name.extension" и открывает его.
        /// </summary>
        void CreateAndOpenTemp(string name, string extension, byte[] content);

        /// <summary>
        /// Сохраняет поток (с его начала) во временный файл "name.extension" и открывает его.
        /// </summary>
        void CreateAndOpenTemp(string name, string extension, Stream content);
    }
}
