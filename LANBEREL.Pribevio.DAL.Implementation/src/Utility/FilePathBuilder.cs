/*
 * Builds file paths for a company's documents, signatures, MIME and zip messages and attachments
 * under a database root directory. Each public method forms a folder of the form
 * root\company\module\kind\month_year, strips invalid path characters from it and creates it on
 * disk if it is missing. GetFullFilePath then appends the file name, or a hex hash of it when the
 * name is not plain or the full path would be too long. The root comes either from the constructor
 * or from the settings service, as DbRootDir decides.
 */
using System.IO;
using System.Linq;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions;
using System;
using TORDALOR.Utility.Misc;

namespace LANBEREL.Pribevio.DAL.Implementation.Utility
{
    public class FilePathBuilder: IFilePathBuilder
    {
        private IApplicationSettingsService _settingsService;
        private string _dbRootDir;

        public FilePathBuilder(IApplicationSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        public FilePathBuilder(string dbRootDir)
        {
            _dbRootDir = dbRootDir;
        }

        /// <summary>
        /// The directory given to the constructor is used while it exists on disk or no settings service was given.
        /// Directory.Exists is false for null, so the settings path is used when none was given.
        /// </summary>
        private string DbRootDir
        {
            get
            {
                if (_settingsService == null || System.IO.Directory.Exists(_dbRootDir))
                    return _dbRootDir;
                else
                    return _settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath");
            }
        }

        #region Interface

        public string GetPathForDocument(string companyName, string documentName, DateTime creationDate)
        {
            // The month is not zero-padded, so month 3 gives a folder starting with "3_" and month
            // 11 one starting with "11_".
            var dirName = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);

            // Segments are joined with literal backslashes, and the module's description forms the
            // third segment.
            string dirPath = "{0}\\{1}\\{2}\\Documents\\{3}"
                .SetParams(DbRootDir, companyName, LANBEREL.Repository.Enums.ModuleType.Pribevio.ToDescription(), dirName);
            // Cleaning runs over the whole path, so invalid characters in the company name are
            // removed too.
            dirPath = CleanDirectoryName(dirPath);
            
            if (!System.IO.Directory.Exists(dirPath))
                System.IO.Directory.CreateDirectory(dirPath);

            // Any existing extension is replaced, so "report.txt" and "report" both become
            // "report.xml".
            var fileName = Path.ChangeExtension(documentName, "xml");
            return GetFullFilePath(fileName, dirPath);
        }

        public string GetPathForSignature(string companyName, string signatureName, DateTime creationDate)
        {
            var dirName = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);

            string dirPath = "{0}\\{1}\\{2}\\Signatures\\{3}"
                .SetParams(DbRootDir, companyName, LANBEREL.Repository.Enums.ModuleType.Pribevio.ToDescription(), dirName);
            dirPath = CleanDirectoryName(dirPath);

            if (!System.IO.Directory.Exists(dirPath))
                System.IO.Directory.CreateDirectory(dirPath);

            // As with documents, the extension is forced, here to ".sig".
            var fileName = Path.ChangeExtension(signatureName, "sig");
            return GetFullFilePath(fileName, dirPath);
        }

        public string GetPathForMime(string companyName, string messageIdentifier, TransactionDirection direction, DateTime creationDate)
        {
            // Any folder part and extension of the identifier are dropped first, so "in\msg.eml"
            // becomes "msg.mime".
            var fileName = "{0}.mime".SetParams(Path.GetFileNameWithoutExtension(messageIdentifier));
            return GetPathForMessage(companyName, fileName, direction, creationDate);
        }

        public string GetPathForZip(string companyName, string messageIdentifier, TransactionDirection direction, DateTime creationDate)
        {
            // The identifier is used unchanged as the file name, so one with separators will be
            // hashed by GetFullFilePath.
            return GetPathForMessage(companyName, messageIdentifier, direction, creationDate);
        }

        public string GetPathForAttachment(string companyIdentifier, string attachmentIdentifier, DateTime topDocCreationDate)
        {
            var dirName = "{0}_{1}".SetParams(topDocCreationDate.Month, topDocCreationDate.Year);
            string dirPath = "{0}\\{1}\\{2}\\Documents\\{3}"
                .SetParams(DbRootDir, companyIdentifier, LANBEREL.Repository.Enums.ModuleType.Pribevio.ToDescription(), dirName);
            dirPath = CleanDirectoryName(dirPath);
            
            if (!System.IO.Directory.Exists(dirPath))
                System.IO.Directory.CreateDirectory(dirPath);

            // Attachments go in the same Documents month folder as their top document, named
            // "Attachment_" plus the identifier with no extension.
            var fileName = "{0}_{1}".SetParams("Attachment", attachmentIdentifier);
            return GetFullFilePath(fileName, dirPath);
        }

        #endregion

        #region Helpers

        private string GetFullFilePath(string fileName, string directoryName)
        {
            var fullPath = "{0}\\{1}".SetParams(directoryName, fileName);
            // The length check uses the path with the original name; the hashed path is not
            // checked again. The hex string drops the dashes, so bytes 0A 1B give "0A1B", and it
            // has no extension.
            if (!IsPlainFileName(fileName) || fullPath.Length > LANBEREL.Repository.Constants.GlobalConstants.MAX_FILE_PATH_LENGTH) {
                // Будем использовать в качестве имени файла hash,
                // так как имя было взято из сообщения-рассылки от его отправителя.
                var newFileName = BitConverter.ToString(HashCodeForCheckUpdate.GetStringHashCodeBytes(fileName)).Replace("-", string.Empty);
                fullPath = string.Format("{0}\\{1}", directoryName, newFileName);
            }
            return fullPath;
        }

        private static bool IsPlainFileName(string fileName)
        {
            // A null or empty name counts as plain, so the result ends with a trailing backslash.
            if (string.IsNullOrEmpty(fileName))
                return true;
            var separators = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar, Path.VolumeSeparatorChar };
            // Names containing a directory or volume separator, or made only of spaces and dots
            // such as "..", are not plain.
            return fileName.IndexOfAny(separators) < 0 && fileName.Trim(' ', '.').Length > 0;
        }

        private string CleanDirectoryName(string dirName)
        {
            // Each invalid character is removed in turn across the whole string; the backslash is
            // not among them, so the folder separators remain.
            return Path.GetInvalidPathChars()
                .Aggregate(dirName
                        , (current, c) => current.Replace(c.ToString(), string.Empty));       
        }

        private string GetPathForMessage(string companyName, string messageName, TransactionDirection direction, DateTime creationDate)
        {
            var dirName = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            // Messages are split by direction, so incoming and outgoing ones land in separate
            // "Messages_" folders named after the direction's description.
            string dirPath = "{0}\\{1}\\{2}\\Messages_{3}\\{4}"
                .SetParams(DbRootDir, companyName, LANBEREL.Repository.Enums.ModuleType.Pribevio.ToDescription(),
                    direction.ToDescription(), dirName);
            dirPath = CleanDirectoryName(dirPath);

            if (!System.IO.Directory.Exists(dirPath))
                System.IO.Directory.CreateDirectory(dirPath);

            return GetFullFilePath(messageName, dirPath);
        }

        #endregion
    }
}
