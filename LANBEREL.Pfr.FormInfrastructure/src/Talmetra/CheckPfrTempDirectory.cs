/*
 * Creates a uniquely named directory under the system temp folder when constructed, such as
 * CheckPfr- followed by a GUID. It finds the log.xml or log.html file written into that directory,
 * and removes the directory with its contents on Delete.
 */
using System;
using System.IO;
using System.Linq;

namespace LANBEREL.Pfr.FormInfrastructure.Talmetra
{
    public class CheckPfrTempDirectory
    {
        private const string Prefix = "CheckPfr-";

        public string Path { get; private set; }

        public CheckPfrTempDirectory()
        {
            var name = Prefix + Guid.NewGuid();
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name);
            AddFinishingBackSlash();
            Directory.CreateDirectory(Path);
        }

        private void AddFinishingBackSlash()
        {
            // A trailing backslash on Path means that appending a file name to it yields a path
            // inside the directory.
            if (Path.EndsWith("\\"))
                return;
            Path += "\\";
        }

        public string GetFileName(CheckPfrLogType logType)
        {
            switch (logType)
            {
                case CheckPfrLogType.XML:
                    // Returns the first file whose name ends in log.xml, or null when there is
                    // none. Log types other than XML and HTML give an empty string.
                    return Directory.GetFiles(Path).FirstOrDefault(f => f.EndsWith("log.xml"));
                case CheckPfrLogType.HTML:
                    return Directory.GetFiles(Path).FirstOrDefault(f => f.EndsWith("log.html"));
                default:
                    return string.Empty;
            }
        }

        public void Delete()
        {
            if (Directory.Exists(Path))
                Directory.Delete(Path, true);
        }
    }
}
