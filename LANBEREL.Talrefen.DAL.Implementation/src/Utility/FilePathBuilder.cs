/*
 * Builds file-store paths for documents and attachments under a root folder. Files are grouped by
 * company, module description and the month and year of creation, and the folder is created when
 * missing. The root comes from the constructor's directory or from settings, as DbRootDir decides.
 * A full path over the length limit has its file name replaced by a hex hash.
 */
using System.Linq;
using System.IO;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Talrefen.DAL.Implementation.DataContext;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.Constants;

namespace LANBEREL.Talrefen.DAL.Implementation.Utility
{
    public class FilePathBuilder : IFilePathBuilder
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
        /// The directory given to the constructor is used while it exists on disk or no settings service was given. Otherwise,
        /// including when it is null, the root comes from the "inf:DatabaseDirrectoryPath" setting.
        /// </summary>
        private string DbRootDir
        {
            get
            {
                if (_settingsService == null || Directory.Exists(_dbRootDir))
                    return _dbRootDir;
                return _settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath");
            }
        }

        public string GetPathForDocument(string companyIdentifier, string documentIdentifier, System.DateTime creationDate)
        {
            // Month and year without zero padding: month 3 gives "3_" followed by the year.
            string dateString = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            // Shape: root\company\module description\Documents\month_year.
            string result = "{0}\\{1}\\{2}\\Documents\\{3}".SetParams(DbRootDir, companyIdentifier, ModuleType.Talrefen.ToDescription(), dateString);
            // Invalid path characters are stripped from the whole directory path, root included.
            result = CleanDirectoryName(result);
            // Asking for a path creates its folder as a side effect.
            if (!Directory.Exists(result))
            {
                Directory.CreateDirectory(result);
            }

            // ChangeExtension sets the identifier's extension: "abc" becomes "abc.xml", and in
            // "a.b" the part after the last dot is replaced, giving "a.xml".
            return GetFullFilePath(Path.ChangeExtension(documentIdentifier, "xml"), result);
        }

        public string GetPathForAttachment(string companyIdentifier, string attachmentIdentifier, System.DateTime topDocCreationDate)
        {
            // Attachments go into their top document's folder, so they are keyed by that
            // document's creation date, not their own.
            string dateString = "{0}_{1}".SetParams(topDocCreationDate.Month, topDocCreationDate.Year);
            string result = "{0}\\{1}\\{2}\\Documents\\{3}"
                    .SetParams(DbRootDir, companyIdentifier, ModuleType.Talrefen.ToDescription(), dateString);
            result = CleanDirectoryName(result);
            if (!Directory.Exists(result))
            {
                Directory.CreateDirectory(result);
            }
            // Attachment files are named "Attachment_" plus the identifier, with no extension.
            return GetFullFilePath("{0}_{1}".SetParams("Attachment", attachmentIdentifier), result);
        }

        // если полный путь превышает допустимую длину,
        // вместо имени файла используем его хеш-код
        private string GetFullFilePath(string fileName, string directoryName)
        {
            var result = "{0}\\{1}".SetParams(directoryName, fileName);
            // Only the file name is swapped for the hex hash; a directory that is itself too long
            // still gives an over-length path.
            if (result.Length > GlobalConstants.MAX_FILE_PATH_LENGTH)
            {
                string strCode = System.BitConverter.ToString(TORDALOR.Utility.Misc.HashCodeForCheckUpdate.GetStringHashCodeBytes(fileName)).Replace("-", string.Empty);
                result = "{0}\\{1}".SetParams(directoryName, strCode);
            }

            return result;
        }

        private string CleanDirectoryName(string dirName)
        {
            // Aggregate removes each invalid character in turn from the running string.
            return System.IO.Path.GetInvalidPathChars()
               .Aggregate(dirName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }
    }
}
