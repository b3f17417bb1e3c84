/*
 * Opens files with the shell's associated program. The temp overloads first write the content to a
 * file in the user's temp folder under a name with invalid characters replaced by underscores.
 */
using System.Diagnostics;
using System.IO;

namespace LANBEREL.Utility.IO
{
    public class ShellExecuteHelper : IShellExecuteHelper
    {
        public void Open(string path)
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

        public void CreateAndOpenTemp(string name, string extension, byte[] content)
        {
            var path = GetTempPath(name, extension);
            File.WriteAllBytes(path, content ?? new byte[0]);
            Open(path);
        }

        public void CreateAndOpenTemp(string name, string extension, Stream content)
        {
            var path = GetTempPath(name, extension);
            // The using block closes the file before Open is called, so the launched program finds
            // it fully written.
            using (var file = File.Create(path))
            {
                // A seekable stream is rewound so all of it is copied; a non-seekable one is
                // copied from its current position.
                if (content.CanSeek)
                    content.Position = 0;
                content.CopyTo(file);
            }
            Open(path);
        }

        private static string GetTempPath(string name, string extension)
        {
            if (!string.IsNullOrEmpty(extension) && !extension.StartsWith("."))
                extension = "." + extension;
            foreach (var invalid in Path.GetInvalidFileNameChars())
                name = name.Replace(invalid, '_');
            return Path.Combine(Path.GetTempPath(), name + extension);
        }
    }
}
