/*
 * Builds the path of a company certificate history archive as
 * root\company\CertificatesHistory\history.zip and creates its folder if missing. The root comes
 * from the explicit directory when one was given, otherwise from the "inf:DatabaseDirrectoryPath"
 * setting.
 */
using System.IO;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Utility
{
    internal class FilePathBuilder : IFilePathBuilder
    {
        private readonly IApplicationSettingsService _settingsService;
        /// <summary>
        /// Set only by the string constructor; while it is null, each call reads the root from the
        /// settings service instead.
        /// </summary>
        private readonly string _dbRootDir;

        /// <summary>
        /// The setting is read on every call, so a changed directory applies to later paths.
        /// </summary>
        public FilePathBuilder(IApplicationSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        public FilePathBuilder(string dbRootDir)
        {
            _dbRootDir = dbRootDir;
        }

        public string GetPathForCertificateDocument(string companyIdentifier, string historyIdentifier)
        {
            // With directory "D:\Db", company "C1" and history "H1", the result is
            // "D:\Db\C1\CertificatesHistory\H1.zip".
            var directoryPath = string.Format("{0}\\{1}\\{2}", _dbRootDir ?? _settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath"), companyIdentifier, "CertificatesHistory");

            if (!Directory.Exists(directoryPath))
            {
                // Creates every missing level of the path.
                Directory.CreateDirectory(directoryPath);
            }

            return Path.Combine(directoryPath, string.Format("{0}.zip", historyIdentifier));
        }
    }
}
