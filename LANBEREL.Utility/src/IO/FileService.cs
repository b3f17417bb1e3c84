/*
 * Implements IFileService with direct calls to the System.IO File, Directory and FileStream APIs.
 */
using System.IO;

namespace LANBEREL.Utility.IO
{
    public class FileService : IFileService
    {
        public Stream OpenFile(string path, bool lockFile = true)
        {
            // The file is always opened read-only. With lockFile, other openers may only read;
            // otherwise they may also write while the file stays open.
            return new FileStream(path, FileMode.Open, FileAccess.Read, lockFile ? FileShare.Read : FileShare.ReadWrite);
        }

        public Stream CreateFile(string path)
        {
            return File.Create(path);
        }

        public void DeleteFile(string path)
        {
            File.Delete(path);
        }

        public string[] GetFiles(string directory, string searchPattern)
        {
            return Directory.GetFiles(directory, searchPattern);
        }

        public bool ExistDir(string path)
        {
            return Directory.Exists(path);
        }

        public void CreateDir(string path)
        {
            Directory.CreateDirectory(path);
        }

        public void DeleteDir(string path)
        {
            // Recursive delete: it removes the directory with all its files and subdirectories.
            Directory.Delete(path, true);
        }
    }
}
