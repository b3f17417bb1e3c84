/*
 * Works out where FSRAR documents and signatures are stored as files, creating the monthly folder
 * on the way. Both public methods join the root, the company, the module description, a Documents
 * or Signatures folder and a month_year folder. They then strip invalid path characters, create
 * the folder if it is missing, and append the file name, falling back to a hashed name when the
 * path is too long. The root comes from DbRootDir, which picks between a fixed folder and the
 * stored setting.
 */
using System;
using System.Linq;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using System.IO;

namespace LANBEREL.Fsrar.DAL.Implementation.Utility
{
    /// <summary>
    /// Содержит открытый метод <see cref="IFilePathBuilder.GetPathForDocument(string,string,DateTime)"/>
    /// который отдает полный путь к файлу <b>.xml</b>, в котором хранится документ ФСРАР.<br/>
    /// формат пути: {DbRootDir}\{ClientId}\FSRAR\Documents\{Month}_{Year}\{FileName}<br/>
    /// DbRootDir - вычисляется из хранимых в БД настроек<br/>
    /// ClientId - идентификатор БД-клиента (организации)<br/>
    /// FileName - имя файла
    /// </summary>
    public class FilePathBuilder : IFilePathBuilder
    {
        private IApplicationSettingsService _settingsService;

        private string _dbRootDir;

        /// <summary>
        /// Leaves the folder null; Directory.Exists returns false for null, so DbRootDir reads the
        /// setting on every call.
        /// </summary>
        public FilePathBuilder(IApplicationSettingsService settingsService)
        {
            this._settingsService = settingsService;
        }

        /// <summary>
        /// With no settings service, this folder is used even when it does not exist.
        /// </summary>
        public FilePathBuilder(string dbRootDir)
        {
            this._dbRootDir = dbRootDir;
            
        }


        /// <summary>
        /// The directory passed to the constructor is used while it exists on disk or no settings
        /// service was given; otherwise the stored setting is read again on every call.
        /// </summary>
        private string DbRootDir
        {
            get
            {

                return _settingsService == null || Directory.Exists(_dbRootDir) ? _dbRootDir : _settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath");

                
            }
        }

        public string GetPathForDocument(string companyIdentifier, string documentIdentifier, DateTime creationDate)
        {
            // The month is not zero-padded: month 3 gives a folder named 3_ followed by the year.
            var dirName = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);

            var oldFormat = "{0}\\{1}\\{2}\\Documents\\{3}".SetParams(
            DbRootDir, companyIdentifier, ModuleType.Fsrar.ToDescription(),dirName);

            // Removes invalid characters from the whole path, root included, not from one segment
            // only.
            oldFormat = CleanDirectoryName(oldFormat);

            if (!Directory.Exists(oldFormat))
                Directory.CreateDirectory(oldFormat);


            // ChangeExtension replaces any extension the identifier already has with .xml, or adds
            // .xml when there is none.
            return GetFullFilePath(Path.ChangeExtension(documentIdentifier, "xml"),
                oldFormat);
        }

        public string GetPathForSignature(string companyIdentifier, string signatureIdentifier, DateTime creationDate)
        {
            var dirName = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);

            var oldFormat = "{0}\\{1}\\{2}\\Signatures\\{3}".SetParams(DbRootDir, companyIdentifier, ModuleType.Fsrar.ToDescription(),
                dirName);

            oldFormat = CleanDirectoryName(oldFormat);

            if (!Directory.Exists(oldFormat))
                Directory.CreateDirectory(oldFormat);

            // Same layout as for documents, but under Signatures and with a .sig extension.
            return GetFullFilePath(Path.ChangeExtension(signatureIdentifier, "sig"), oldFormat);
        }


        private string GetFullFilePath(string fileName, string directoryName)
        {
            var filePath = "{0}\\{1}".SetParams(directoryName, fileName);

            // When the joined path exceeds the limit, the file name is replaced by the hex form of
            // its hash bytes with the dashes removed; that name carries no extension.
            if (filePath.Length > GlobalConstants.MAX_FILE_PATH_LENGTH)
            {
                var hash = BitConverter.ToString(HashCodeForCheckUpdate.GetStringHashCodeBytes(fileName)).Replace("-", string.Empty);

                filePath = "{0}\\{1}".SetParams(directoryName, hash);
            }

            return filePath;
        }


        private string CleanDirectoryName(string dirName)
        {
            // Each invalid character is removed in turn from the accumulated string.
            return Path.GetInvalidPathChars().Aggregate(dirName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }
    }
}
