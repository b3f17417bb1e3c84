/*
 * Wraps SharpCompress and a CAB library behind IArchiver to detect ZIP and RAR data, build
 * Deflate-compressed ZIP archives, and extract archives either to disk or to in-memory streams.
 * Packing writes the archive to a temporary file, then returns a new stream on that file that
 * deletes it when closed. Directory extraction resolves the target folder once and checks each
 * file entry against it before writing. A key that climbs out of the folder stops the extraction
 * with an exception. The in-memory methods return a dictionary keyed by entry name, and its
 * streams are left open for the caller.
 */
using Microsoft.Deployment.Compression.Cab;
using SharpCompress.Archives;
using SharpCompress.Archives.Rar;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using SharpCompress.Readers;
using SharpCompress.Writers;
using LANBEREL.Utility.Streams;
using System;
using System.Collections.Generic;
using System.IO;

namespace TORDALOR.Utility.Common.Archiving
{
    public class Archiver : IArchiver
    {
        /// <summary>
        /// Buffer size in bytes for each temp-file FileStream opened by the two GetZip overloads.
        /// </summary>
        private const int FileStreamBufferSizeByte = 4096;

        public Archiver()
        {
            // EMPTY!
        }

        // Archive: anything in general

        public bool IsZip(Stream archiveStream)
        {
            return ZipArchive.IsZipFile(archiveStream, null);
        }

        public bool IsZip(string archivePath)
        {
            return ZipArchive.IsZipFile(archivePath, null);
        }

        public bool IsRAR(Stream archiveStream)
        {
            return RarArchive.IsRarFile(archiveStream, null);
        }

        public bool IsRAR(string archivePath)
        {
            return RarArchive.IsRarFile(archivePath);
        }

        #region --- PACK ---

        public Stream GetZip(string fileName, Stream fileContent)
        {
            // GetTempFileName creates an empty file on disk, so FileMode.Open below succeeds; the
            // using block closes this first stream before the file is reopened for the caller.
            string tempFilePath = Path.GetTempFileName();
            using (var tempFileStream = new FileStream(tempFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read, FileStreamBufferSizeByte))
            using (var archive = ZipArchive.Create())
            {
                archive.AddEntry(fileName, fileContent);

                archive.SaveTo(tempFileStream, CompressionType.Deflate);
            }

            // DeleteOnClose ties the temp file to the returned stream, so disposing it removes the
            // file; a freshly opened FileStream is at position 0, so the caller reads the ZIP from
            // its start.
            return new FileStream(tempFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read, FileStreamBufferSizeByte, FileOptions.DeleteOnClose);
        }

        public Stream GetZip(IEnumerable<string> fileNames)
        {
            string tempFilePath = Path.GetTempFileName();
            using (var tempFileStream = new FileStream(tempFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read, FileStreamBufferSizeByte))
            using (var archive = ZipArchive.Create())
            {
                foreach (var filePath in fileNames)
                {
                    var imageOriginalFileInfo = new FileInfo(filePath);
                    // Only the file name becomes the entry key, so paths such as a\x.jpg and
                    // b\x.jpg both map to the key x.jpg.
                    archive.AddEntry(Path.GetFileName(filePath), imageOriginalFileInfo);
                }

                archive.SaveTo(tempFileStream, CompressionType.Deflate);
            }

            return new FileStream(tempFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read, FileStreamBufferSizeByte, FileOptions.DeleteOnClose);
        }

        #endregion --- PACK ---

        #region --- UNPACK ---

        // toDir
        public void UnpackToDirectory(Stream archiveStream, string directoryPath, bool overwriteExistingFiles = false)
        {
            // Resolved once so that every entry is checked against the same absolute,
            // separator-terminated prefix.
            string fullDirectoryPath = GetFullDirectoryPath(directoryPath);

            IReader reader = ReaderFactory.Open(archiveStream, null);
            while (reader.MoveToNextEntry())
            {
                if (reader.Entry.IsDirectory)
                {
                    continue;
                }

                // Checked before writing each file, so entries that came earlier are already on
                // disk when a later entry throws here.
                if (!IsInsideDirectory(fullDirectoryPath, reader.Entry.Key))
                {
                    throw new InvalidDataException("Archive entry '" + reader.Entry.Key + "' lies outside the target directory.");
                }

                var extractionOptions = new ExtractionOptions
                {
                    ExtractFullPath = true,
                };
                if (overwriteExistingFiles)
                {
                    extractionOptions.Overwrite = true;
                }

                // Writes to directoryPath as passed, not the resolved path; ExtractFullPath
                // recreates the entry's subfolders beneath it.
                reader.WriteEntryToDirectory(directoryPath, extractionOptions);
            }
        }

        /// <summary>
        /// A null or empty path means the current directory, because "." is resolved to its
        /// absolute form.
        /// </summary>
        private static string GetFullDirectoryPath(string directoryPath)
        {
            string fullPath = Path.GetFullPath(string.IsNullOrEmpty(directoryPath) ? "." : directoryPath);
            // The trailing separator keeps prefix tests exact: C:\out becomes C:\out\, so
            // C:\outside\x.txt no longer passes the StartsWith test in IsInsideDirectory.
            if (!fullPath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !fullPath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                fullPath += Path.DirectorySeparatorChar;
            }
            return fullPath;
        }

        private static bool IsInsideDirectory(string fullDirectoryPath, string entryKey)
        {
            // An empty key has no path to resolve, so it is treated as inside.
            if (string.IsNullOrEmpty(entryKey))
            {
                return true;
            }
            string fullEntryPath = Path.GetFullPath(Path.Combine(fullDirectoryPath, entryKey));
            // Example: with C:\out\ and key ..\x.txt, GetFullPath gives C:\x.txt, which lacks the
            // prefix and returns false; the comparison ignores case.
            return fullEntryPath.StartsWith(fullDirectoryPath, StringComparison.OrdinalIgnoreCase);
        }

        // toMemory
        public IDictionary<string, Stream> UnpackToMemory(Stream archiveStream)
        {
            var memoryList = new Dictionary<string, Stream>();

            IReader reader = ReaderFactory.Open(archiveStream, null);
            while (reader.MoveToNextEntry())
            {
                if (reader.Entry.IsDirectory)
                {
                    continue;
                }

                // Each file entry gets its own stream from StreamLocator, sized by the entry's
                // reported Size.
                Stream targetStream = StreamLocator.GetTempStream(reader.Entry.Size);

                reader.WriteEntryTo(targetStream);
                // Rewound after writing, so the caller reads the entry from its first byte.
                targetStream.Position = 0;

                // Dictionary.Add throws on a second entry with the same key, which ends the
                // unpack.
                memoryList.Add(reader.Entry.Key, targetStream);
            }

            return memoryList;
        }

        public IDictionary<string, Stream> UnpackCABToMemory(Stream cabStream)
        {
            var memoryList = new Dictionary<string, Stream>();

            var cab = new CabEngine();
            // Lists the CAB's entries first; each one is then unpacked by name from the same
            // stream.
            foreach (var entry in cab.GetFileInfo(cabStream))
            {
                Stream targetStream = cab.Unpack(cabStream, entry.Name);
                // Add throws if two entries share a name.
                memoryList.Add(entry.Name, targetStream);
            }

            return memoryList;
        }

        #endregion --- UNPACK ---
    }
}
