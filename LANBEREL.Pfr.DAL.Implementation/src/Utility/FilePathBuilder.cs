using System;
using System.IO;
using System.Linq;
using TORDALOR.Utility.Misc;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.DAL.Implementation.Utility
{
    /// <summary>
    /// Построитель путей до файлов бпз.
    /// </summary>
    public class FilePathBuilder : IFilePathBuilder
    {
        private IApplicationSettingsService _settingsService;
        private string _dbRootDir;

        /// <summary>
        /// Заполняет объект данными из конфигурации.
        /// </summary>
        /// <param name="settingsService"></param>
        public FilePathBuilder(IApplicationSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        /// <summary>
        /// This constructor leaves _settingsService unset.
        /// </summary>
        public FilePathBuilder(string dbRootDir)
        {
            _dbRootDir = dbRootDir;
        }

        /// <summary>
        /// Возвращает корневую папку базы данных.
        /// </summary>
        /// <value>Корневая папка базы данных.</value>
        private string DbRootDir
        {
            get
            {
                // The given root is used while that folder exists on disk or no settings service was given. Directory.Exists
                // returns false for null, so with the settings constructor this always falls back
                // to the setting.
                if (_settingsService == null || Directory.Exists(_dbRootDir))
                    return _dbRootDir;

                // Read on every access and not cached here.
                return _settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath");
            }
        }

        /// <summary>
        /// Возвращает путь до файла документа.
        /// </summary>
        /// <param name="companyName">Имя компании.</param>
        /// <param name="documentName">Имя файла с документом.</param>
        /// <param name="creationDate">Дата создания.</param>
        /// <returns>Путь относительно корневой директории.</returns>
        public string GetPathForDocument(string companyName, string documentName, DateTime creationDate)
        {
            // The month is not zero-padded: month 3 gives "3_" followed by the year, so these
            // folders do not sort by month.
            var secondLevelDirrName =
                @"{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            // Layout is root\company\module description\Documents\month_year.
            var dirPath =
                @"{0}\{1}\{2}\Documents\{3}".SetParams(DbRootDir, companyName, ModuleType.Pfr.ToDescription(),
                    secondLevelDirrName);

            // Path.GetInvalidPathChars does not include the backslash. A backslash inside a
            // company name therefore survives and adds an extra folder level.
            dirPath = CleanDirectoryName(dirPath);

            // Creating missing folders, including intermediate ones, is a side effect of merely
            // asking for a path.
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            // Replaces any existing extension or appends one: "report.txt" and "report" both
            // become "report.xml".
            var xmlDocumentName = Path.ChangeExtension(documentName, "xml");

            return GetFullFilePath(xmlDocumentName, dirPath);
        }

        /// <summary>
        /// Возвращает путь до файла цифровой подписи.
        /// </summary>
        /// <param name="companyName">Имя компании.</param>
        /// <param name="signatureName">Имя файла с цифровой подписью.</param>
        /// <param name="creationDate">Дата создания.</param>
        /// <returns>Путь относительно корневой директории.</returns>
        public string GetPathForSignature(string companyName, string signatureName, DateTime creationDate)
        {
            var secondLevelDirrName =
                @"{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            var dirPath =
                @"{0}\{1}\{2}\Signatures\{3}".SetParams(DbRootDir, companyName, ModuleType.Pfr.ToDescription(),
                    secondLevelDirrName);

            dirPath = CleanDirectoryName(dirPath);

            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            var sigDocumentName = Path.ChangeExtension(signatureName, "sig");

            return GetFullFilePath(sigDocumentName, dirPath);
        }

        /// <summary>
        /// Возвращает имя файла с MIME кодировкой.
        /// </summary>
        /// <param name="companyName">Имя компании.</param>
        /// <param name="messageIdentifier">Идентификатор сообщения.</param>
        /// <param name="creationDate">Дата создания.</param>
        /// <returns>Путь относительно корневой директории.</returns>
        public string GetPathForMime(string companyName, string messageIdentifier, DateTime creationDate)
        {
            // Directory parts and the extension of the identifier are dropped: "abc.zip" becomes
            // "abc.mime".
            return GetPathForMessage(companyName, "{0}.mime".SetParams(Path.GetFileNameWithoutExtension(messageIdentifier)), creationDate);
        }

        /// <summary>
        /// Возвращает имя файла с ZIP кодировкой.
        /// </summary>
        /// <param name="companyName">Имя компании.</param>
        /// <param name="messageIdentifier">Идентификатор сообщения.</param>
        /// <param name="creationDate">Дата создания.</param>
        /// <returns>Путь относительно корневой директории.</returns>
        public string GetPathForZip(string companyName, string messageIdentifier, DateTime creationDate)
        {
            // The identifier is used as the file name unchanged, extension included.
            return GetPathForMessage(companyName, messageIdentifier, creationDate);
        }

        /// <summary>
        /// Возвращает путь файла.
        /// </summary>
        /// <param name="fileName">Имя файла.</param>
        /// <param name="directoryName">Имя директории.</param>
        /// <returns>Путь файла.</returns>
        private string GetFullFilePath(string fileName, string directoryName)
        {
            string fileFullName = @"{0}\{1}".SetParams(directoryName, fileName);

            // Only the file name is replaced, by the hex digits of its hash without dashes (bytes
            // 0A-1B give "0A1B"). The extension is lost, and a directory path that is already too
            // long is not shortened.
            if (fileFullName.Length > GlobalConstants.MAX_FILE_PATH_LENGTH)
            {
                var byteHashCode = HashCodeForCheckUpdate.GetStringHashCodeBytes(fileName);
                var hashCode = BitConverter.ToString(byteHashCode).Replace("-",string.Empty);
                fileFullName = @"{0}\{1}".SetParams(directoryName, hashCode);
            }
            return fileFullName;
        }

        /// <summary>
        /// Очищает путь файла от плохих символов.
        /// </summary>
        /// <param name="dirName">Путь файла.</param>
        /// <returns>Чистый путь файла.</returns>
        private string CleanDirectoryName(string dirName)
        {
            var badSymbols = Path.GetInvalidPathChars();

            // Removes each invalid character wherever it occurs, one character at a time.
            return badSymbols.Aggregate(dirName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }

        /// <summary>
        /// Возвращает имя файла сообщения.
        /// </summary>
        /// <param name="companyName">Имя компании.</param>
        /// <param name="messageName">Имя сообщения.</param>
        /// <param name="creationDate">Дата создания.</param>
        /// <returns>Путь до файла сообщения.</returns>
        private string GetPathForMessage(string companyName, string messageName, DateTime creationDate)
        {
            var secondLevelDirrName =
                @"{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            // Same layout as documents and signatures, under a Messages folder.
            var dirPath =
                @"{0}\{1}\{2}\Messages\{3}".SetParams(DbRootDir, companyName, ModuleType.Pfr.ToDescription(),
                    secondLevelDirrName);

            dirPath = CleanDirectoryName(dirPath);

            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }

            return GetFullFilePath(messageName, dirPath);
        }
    }
}
