/*
 * Builds full file paths for documents, signatures and message files under a root directory, laid
 * out as root\company\module\kind\month_year. The root comes either from the constructor argument
 * or from the inf:DatabaseDirrectoryPath setting. Every public method creates the target directory
 * when it is missing, so building a path also touches the disk. The assembled directory has
 * invalid path characters removed. If the full path is longer than
 * GlobalConstants.MAX_FILE_PATH_LENGTH, the file name is replaced by a hex hash of itself.
 */
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using TORDALOR.Utility.Misc;
using System;
using System.Linq;
using System.IO;

namespace LANBEREL.Fsgs.DAL.Implementation.Utility
{
    /// <summary>
    /// Класс для построения путей к файлам сообщений и документов в зависимости от их типов или направления
    /// </summary>
    public class FilePathBuilder : IFilePathBuilder
    {
        private readonly IApplicationSettingsService _settingsService;
        /// <summary>
        /// Set only by the string constructor; it stays null when the settings constructor is used.
        /// </summary>
        private readonly string _dbRootDir;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="settingsService">Сервис, который возвращает настройки системы</param>
        public FilePathBuilder(IApplicationSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

	/// <summary>
	/// With this overload the given directory is always used and is created on disk when a path is built.
	/// </summary>
	public FilePathBuilder(string dbRootDir)
	{
		_dbRootDir = dbRootDir;
	}

        private string DbRootDir
        {
            get
            {
				// Without a settings service the given directory is returned as is. With one,
				// _dbRootDir is null, Directory.Exists(null) returns false, and the setting is
				// read again on every access.
				if (_settingsService == null || Directory.Exists(this._dbRootDir))
					return this._dbRootDir;
                return _settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath");
            }
        }

        /// <summary>
        /// Получение пути для документа
        /// </summary>
        /// <param name="companyName">Наименование компании</param>
        /// <param name="documentName">Имя документа</param>
        /// <returns>Полный путь до файла</returns>
        public string GetPathForDocument(string companyName, string documentName, DateTime creationDate)
        {
            string dbRootDir = this.DbRootDir;
            // The month is not zero-padded: month 3 gives a folder name of "3_" followed by the
            // year.
            string childDirectoryName = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            // Separators are hard-coded backslashes, so the layout is Windows-style.
            string fileDirectoryName = @"{0}\{1}\{2}\Documents\{3}"
                .SetParams(dbRootDir, companyName, ModuleType.Fsgs.ToDescription(), childDirectoryName);

            // Invalid path characters are stripped from the whole path, including any that came
            // from companyName.
            fileDirectoryName = CleanDirectoryName(fileDirectoryName);

            if (!Directory.Exists(fileDirectoryName))
                Directory.CreateDirectory(fileDirectoryName);

            // ChangeExtension replaces the last extension or adds one: "act.pdf" and "act" both
            // become "act.xml".
            return GetFullFilePath(Path.ChangeExtension(documentName, "xml"), fileDirectoryName);
        }

        /// <summary>
        /// Получение пути для подписи
        /// </summary>
        /// <param name="companyName">Наименование компании</param>
        /// <param name="signatureName">Имя подписи</param>
        /// <returns>Полный путь до файла</returns>
        public string GetPathForSignature(string companyName, string signatureName, DateTime creationDate)
        {
            string dbRootDir = this.DbRootDir;
            string childDirectoryName = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            string fileDirectoryName = @"{0}\{1}\{2}\Signatures\{3}"
                .SetParams(dbRootDir, companyName, ModuleType.Fsgs.ToDescription(), childDirectoryName);

            fileDirectoryName = CleanDirectoryName(fileDirectoryName);

            if (!Directory.Exists(fileDirectoryName))
                Directory.CreateDirectory(fileDirectoryName);

            // The same layout as documents, under a Signatures folder, with the extension forced
            // to .sig.
            return GetFullFilePath(Path.ChangeExtension(signatureName, "sig"), fileDirectoryName);
        }

        /// <summary>
        /// Получение пути для mime-файла
        /// </summary>
        public string GetPathForMime(string companyName, string messageIdentifier, TransactionDirection direction, DateTime creationDate)
        {
            // GetFileNameWithoutExtension drops any directory part and the last extension, so
            // "abc.txt" becomes "abc.mime".
            return GetPathForMessage(companyName, "{0}.mime".SetParams(Path.GetFileNameWithoutExtension(messageIdentifier)), direction, creationDate);
        }

        /// <summary>
        /// Получение пути для zip-архива
        /// </summary>
        public string GetPathForZip(string companyName, string messageIdentifier, TransactionDirection direction, DateTime creationDate)
        {
            // "abc.txt" becomes "abc.mime.zip" in the same direction folder as the mime file.
            return GetPathForMessage(companyName, "{0}.mime.zip".SetParams(Path.GetFileNameWithoutExtension(messageIdentifier)), direction, creationDate);
        }

        #region Вспомогательные методы

        private string GetFullFilePath(string fileName, string directoryName)
        {
            string fullName = @"{0}\{1}".SetParams(directoryName, fileName);
            // Если имя файла с директорией больше допустимого в системе, то преобразовываем имя в
            // хэш-код файла.
            if (fullName.Length > GlobalConstants.MAX_FILE_PATH_LENGTH)
            {
                // The hash bytes are written as hex with the dashes removed, so bytes 0A-1B give
                // "0A1B". The extension is lost and the directory part is kept unchanged.
                string hashCode = BitConverter.ToString(HashCodeForCheckUpdate.GetStringHashCodeBytes(fileName))
                    .Replace("-", string.Empty);
                fullName = @"{0}\{1}".SetParams(directoryName, hashCode);
            }
            return fullName;
        }

        private string CleanDirectoryName(string dirName)
        {
            // Removes each invalid character in turn from the running string.
            return Path.GetInvalidPathChars()
                .Aggregate(dirName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }

        private string GetPathForMessage(string companyName, string messageName, TransactionDirection direction, DateTime creationDate)
        {
            string dbRootDir = this.DbRootDir;
            string childDirectoryName = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);
            // The direction's description is appended to "Messages_", so each direction gets its
            // own folder.
            string fileDirectoryName = @"{0}\{1}\{2}\Messages_{3}\{4}"
                .SetParams(dbRootDir, companyName, ModuleType.Fsgs.ToDescription(), direction.ToDescription(), childDirectoryName);

            fileDirectoryName = CleanDirectoryName(fileDirectoryName);

            if (!Directory.Exists(fileDirectoryName))
                Directory.CreateDirectory(fileDirectoryName);

            return GetFullFilePath(messageName, fileDirectoryName);
        }
        #endregion
    }
}
