/*
 * Builds file paths for tax documents, signatures, messages, reports, routes, templates and
 * transfers under a database root folder. Each method builds a directory path with backslash
 * separators and removes invalid path characters from it. It then creates that directory if it is
 * missing and joins the file name through GetFullFilePath. Because of this, calling any public
 * method also touches the disk. The root comes from DbRootDir, which uses either the constructor's
 * folder or a setting.
 */
using System;
using System.IO;
using System.Linq;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.StringExtensions;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.DAL.Implementation.Utility
{
    public class FilePathBuilder : IFilePathBuilder
    {
        /// <summary>
        /// Only one of these two fields is set, depending on which constructor ran.
        /// </summary>
        private IApplicationSettingsService _settingsService;
        private string _dbRootDir;

        /// <summary>
        /// With this constructor _dbRootDir stays null, so DbRootDir reads the setting on every
        /// access.
        /// </summary>
        public FilePathBuilder(IApplicationSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        /// <summary>
        /// With no settings service, this folder is returned even if it does not exist.
        /// </summary>
        public FilePathBuilder(string dbRootDir)
        {
            _dbRootDir = dbRootDir;
        }

        /// <summary>
        /// The folder given to the constructor is used while it exists on disk or no settings service was given. Otherwise the
        /// setting is read on every access. A null _dbRootDir makes Directory.Exists return false.
        /// </summary>
        private string DbRootDir
        {
            get {
                if(_settingsService == null || Directory.Exists(_dbRootDir))
                {
                    return _dbRootDir;
                }

                return _settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath");
            }
        }

        #region Messages
        public string GetPathForDocument(string companyName, string documentName, Direction direction, DateTime creationDate)
        {
            // The month is not zero-padded, so month 3 gives a folder beginning "3_" and month 11
            // one beginning "11_".
            string dirPath = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            // The layout is root, company, module description, Documents_ plus the direction
            // description, then month_year.
            string fullDirPath = "{0}\\{1}\\{2}\\Documents_{3}\\{4}".SetParams(DbRootDir, companyName, ModuleType.Tax.ToDescription(), direction.ToDescription(), dirPath);
            // Only the directory is cleaned. The document name is joined unchanged.
            fullDirPath = CleanDirectoryName(fullDirPath);

            // Directory.CreateDirectory also creates any missing parent folders.
            if(!Directory.Exists(fullDirPath))
                Directory.CreateDirectory(fullDirPath);

            return GetFullFilePath(documentName, fullDirPath);
        }

        public string GetPathForDocumentProcuration(string companyName, string documentName, Direction direction, DateTime creationDate)
        {
            // A procuration shares its document's folder. For example, the name "act" becomes
            // "act_Procuration".
            return GetPathForDocument(companyName, "{0}_Procuration".SetParams(documentName), direction, creationDate);
        }

        public string GetPathForSignature(string companyName, string signatureName, DateTime creationDate)
        {
            string dirPath = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            // Signatures are grouped by month but not by direction.
            string fullDirPath = "{0}\\{1}\\{2}\\Signatures\\{3}".SetParams(DbRootDir, companyName, ModuleType.Tax.ToDescription(),  dirPath);
            fullDirPath = CleanDirectoryName(fullDirPath);

            if(!Directory.Exists(fullDirPath))
                Directory.CreateDirectory(fullDirPath);

            return GetFullFilePath(signatureName, fullDirPath);
        }

        public string GetPathForMime(string companyName, string messageIdentifier, Direction direction, DateTime creationDate)
        {
            // MIME and zip files for one identifier share the same Messages folder and differ only
            // by suffix.
            return GetPathForMessage(companyName, "{0}.mime".SetParams(messageIdentifier), direction, creationDate);
        }

        public string GetPathForZip(string companyName, string messageIdentifier, Direction direction, DateTime creationDate)
        {
            return GetPathForMessage(companyName, "{0}.mime.zip".SetParams(messageIdentifier), direction, creationDate);
        }
        #endregion Messages

        #region IonOnline
        public string GetPathForIonOnlineReport(string companyName, string reportName, IonOnlineServiceType type, DateTime creationDate)
        {
            string dirPath = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            // These reports sit outside the tax module folder and are grouped by the service type
            // description.
            string fullDirPath = "{0}\\{1}\\IonOnlineReports\\{2}\\{3}".SetParams(DbRootDir, companyName, type.ToDescription(), dirPath);
            fullDirPath = CleanDirectoryName(fullDirPath);

            if(!Directory.Exists(fullDirPath))
                Directory.CreateDirectory(fullDirPath);

            return GetFullFilePath(reportName, fullDirPath);
        }
        #endregion IonOnline

        public string GetPathForRoute(string companyName, string routeIdentifier)
        {
            // Routes are not split by date, and the file name depends only on the route
            // identifier. The same identifier therefore always maps to the same path.
            var dirPath = string.Format("{0}\\{1}\\{2}\\Routes", DbRootDir, companyName, ModuleType.Tax.ToDescription());
            dirPath = CleanDirectoryName(dirPath);

            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);

            var fileName = string.Format("{0}_Procuration.xml", routeIdentifier);
            return GetFullFilePath(fileName, dirPath);
        }

        public string GetPathForTemplate(string companyName, string routeIdentifier, string knd, decimal? version)
        {
            var dirPath = string.Format("{0}\\{1}\\{2}\\Templates", DbRootDir, companyName, ModuleType.Tax.ToDescription());
            dirPath = CleanDirectoryName(dirPath);

            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);

            // XmlConvert formats the version without regard to culture, so 1.5 is written as
            // "1.5". A null version leaves a trailing underscore, giving a name like "r_k_.xml".
            var fileName = string.Format("{0}_{1}_{2}.xml", routeIdentifier, knd, version.HasValue ? System.Xml.XmlConvert.ToString(version.Value) : string.Empty);
            return GetFullFilePath(fileName, dirPath);
        }

        public string GetPathForTransfer(string companyIdentifier, string transferIdentifier)
        {
            // This method takes the company identifier, not a company name, as the second folder
            // level.
            var dirPath = string.Format("{0}\\{1}\\{2}\\Transfers", DbRootDir, companyIdentifier, ModuleType.Tax.ToDescription());
            dirPath = CleanDirectoryName(dirPath);

            if(!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);

            var fileName = string.Format("{0}.bin", transferIdentifier);
            return GetFullFilePath(fileName, dirPath);
        }

        private string GetFullFilePath(string fileName, string directoryName)
        {
            var fullPath = "{0}\\{1}".SetParams(directoryName, fileName);
            // When the joined path is longer than MAX_FILE_PATH_LENGTH, only the file name is
            // replaced by a hex string of its hash bytes. BitConverter's dashes are removed, so
            // "AB-CD" becomes "ABCD". The directory part is kept as is, and the hashed name
            // carries no extension.
            if (fullPath.Length > GlobalConstants.MAX_FILE_PATH_LENGTH)
            {
                var hashFileName = BitConverter.ToString(HashCodeForCheckUpdate.GetStringHashCodeBytes(fileName)).Replace("-", string.Empty);
                fullPath = "{0}\\{1}".SetParams(directoryName, hashFileName);
            }
            return fullPath;
        }

        private string CleanDirectoryName(string dirName)
        {
            var invalidChars = Path.GetInvalidPathChars();
            // Each invalid character is removed wherever it appears. Backslash is not in this set,
            // so the separators survive.
            return invalidChars.Aggregate(dirName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }

        /// <summary>
        /// Shared by GetPathForMime and GetPathForZip. The folder is Messages_ plus the direction,
        /// then month_year.
        /// </summary>
        private string GetPathForMessage(string companyName, string messageName, Direction direction, DateTime creationDate)
        {
            string dirPath = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            string fullDirPath = "{0}\\{1}\\{2}\\Messages_{3}\\{4}".SetParams(DbRootDir, companyName, ModuleType.Tax.ToDescription(), direction.ToDescription(), dirPath);
            fullDirPath = CleanDirectoryName(fullDirPath);

            if(!Directory.Exists(fullDirPath))
                Directory.CreateDirectory(fullDirPath);

            return GetFullFilePath(messageName, fullDirPath);
        }
    }
}
