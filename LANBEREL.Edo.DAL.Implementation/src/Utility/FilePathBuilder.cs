/*
 * Builds storage paths for documents, signatures and message MIME or zip files under a database
 * root directory, creating the containing folder on each call. Each public method formats a folder
 * path from the root, the company name, the Edo module description, a kind-specific folder and a
 * month_year key. It then strips invalid path characters, makes sure the folder exists and appends
 * the file name. The root comes either from a fixed directory or from the settings service.
 */
using System;
using System.IO;
using System.Linq;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Edo.DAL.Implementation.Utility
{
    /// <summary>
    /// Builds paths of the form root\company\module\folder\month_year\name and creates the folder
    /// as a side effect. The module part is always Edo.
    /// </summary>
    public class FilePathBuilder: IFilePathBuilder
    {
        private IApplicationSettingsService _settingsService;
        private string _dbRootDir;

        /// <summary>
        /// With this constructor _dbRootDir stays null, so DbRootDir reads the setting on each
        /// access.
        /// </summary>
        public FilePathBuilder(IApplicationSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        /// <summary>
        /// No settings service is kept here, so DbRootDir returns this directory even when it does
        /// not exist.
        /// </summary>
        public FilePathBuilder(string dbRootDir)
        {
            _dbRootDir = dbRootDir;
        }

        /// <summary>
        /// _dbRootDir is used when that directory exists or no settings service was given; otherwise the
        /// inf:DatabaseDirrectoryPath setting is used. With the settings constructor _dbRootDir is
        /// null, and Directory.Exists(null) returns false.
        /// </summary>
        private string DbRootDir
        {
            get
            {
                if (_settingsService == null || Directory.Exists(_dbRootDir))
                {
                    return _dbRootDir;
                }
                else
                {
                    return _settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath");
                }
            }
        }

        public string GetPathForDocument(string companyName, string documentName, DateTime creationDate)
        {
            // The month is not zero-padded and comes before the year, so month 3 gives a key of 3_
            // followed by the year.
            var creationDateKey = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            var filePath = "{0}\\{1}\\{2}\\Documents\\{3}".SetParams(DbRootDir, companyName, ModuleType.Edo.ToDescription(), creationDateKey);
            // Only the folder path is cleaned, root and company name included; documentName is
            // appended afterwards as given.
            filePath = CleanDirectoryName(filePath);
            // CreateDirectory also creates any missing parent folders, so a new company or month
            // folder needs no separate step.
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            return "{0}\\{1}".SetParams(filePath, documentName);
        }

        public string GetPathForSignature(string companyName, string signatureName, DateTime creationDate)
        {
            var creationDateKey = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            var filePath = "{0}\\{1}\\{2}\\Signatures\\{3}".SetParams(DbRootDir, companyName, ModuleType.Edo.ToDescription(), creationDateKey);
            filePath = CleanDirectoryName(filePath);
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            return "{0}\\{1}".SetParams(filePath, signatureName);
        }

        public string GetPathForMime(string companyName, string messageIdentifier, MessageDirection direction, DateTime creationDate)
        { 
            // MIME and zip files share the Messages_ direction folder and differ only in the .mime
            // and .mime.zip suffixes added to the message identifier.
            return GetPathForMessage(companyName, "{0}.mime".SetParams(messageIdentifier), direction, creationDate);
        }

        public string GetPathForZip(string companyName, string messageIdentifier, MessageDirection direction, DateTime creationDate)
        {
            return GetPathForMessage(companyName, "{0}.mime.zip".SetParams(messageIdentifier), direction, creationDate);
        }

        private string CleanDirectoryName(string dirName)
        {
            // Folds over GetInvalidPathChars and removes every occurrence of each character with
            // Replace. Directory separators are not among those characters, so the backslashes
            // survive.
            return Path.GetInvalidPathChars().Aggregate(dirName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }

        private string GetPathForMessage(string companyName, string messageName, MessageDirection direction, DateTime creationDate)
        {
            var creationDateKey = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            // The direction's description is appended to Messages_, so each direction gets its own
            // folder for each company and month.
            var filePath = "{0}\\{1}\\{2}\\Messages_{3}\\{4}".SetParams(DbRootDir, companyName, ModuleType.Edo.ToDescription(), direction.ToDescription(), creationDateKey);
            filePath = CleanDirectoryName(filePath);
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }

            return "{0}\\{1}".SetParams(filePath, messageName);
        }
    }
}
