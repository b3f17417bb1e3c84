using System.IO;
using LANBEREL.Utility.IO;

namespace LANBEREL.Utility.Helpers
{
    public static class ExternalFileHelper
    {
        /// <summary>
        /// Сохраняет содержимое (с начала потока) во временный файл с именем <paramref name="fileName"/>
        /// и открывает его связанной программой.
        /// </summary>
        public static void OpenExternalFile(string fileName, Stream content)
        {
            new ShellExecuteHelper().CreateAndOpenTemp(Path.GetFileNameWithoutExtension(fileName),
                Path.GetExtension(fileName), content);
        }
    }
}
