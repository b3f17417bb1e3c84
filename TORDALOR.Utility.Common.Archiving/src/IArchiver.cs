/*
 * Contract that Archiver implements: RAR and ZIP format checks, two ways to build a ZIP returned
 * as a readable stream, and extraction to a folder or to name-keyed streams, with a separate
 * method for CAB input.
 */
using System.Collections.Generic;
using System.IO;

namespace TORDALOR.Utility.Common.Archiving
{
    public interface IArchiver
    {
        // Archive: anything in general
        bool IsRAR(Stream archiveStream);
        bool IsRAR(string archivePath);
        bool IsZip(Stream archiveStream);
        bool IsZip(string archivePath);

        // Pack
        Stream GetZip(string fileName, Stream fileContent);
        Stream GetZip(IEnumerable<string> fileNames);

        // Unpack
        void UnpackToDirectory(Stream archiveStream, string directoryPath, bool overwriteExistingFiles = false);
        IDictionary<string, Stream> UnpackToMemory(Stream archiveStream);
        IDictionary<string, Stream> UnpackCABToMemory(Stream cabStream);
    }
}
