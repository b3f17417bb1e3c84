/*
 * Builds Windows-style paths for stored documents under the directory named by the
 * inf:DatabaseDirrectoryPath setting. Below that directory come the contractors-check module
 * description, a Documents folder and a month_year folder taken from the creation date. Both
 * public methods produce the same layout and create the folder on disk if it is missing, so
 * requesting a path has a side effect.
 */
using System.IO;
using System.Linq;
using System;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Infrastructure.DAL.Services;

namespace LANBEREL.Services.DAL.Implementation.Utility
{
    class FilePathBuilder : IFilePathBuilder
    {
        private IApplicationSettingsService _settingsService;

        public FilePathBuilder(IApplicationSettingsService settingsService)
        {
            _settingsService = settingsService;
        }

        public string GetPathForEgrulDocument(string documentName, DateTime creationDate)
        {
            var dirrectoryPath = _settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath");
            // The month comes before the year, so a document created in March 2024 fills the
            // placeholders with 3 and 2024.
            var innerDirrectoryNameFromDate = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);

            var path = "{0}\\{1}\\Documents\\{2}".SetParams(
                dirrectoryPath,
                ModuleType.ContractorsCheck.ToDescription(),
                innerDirrectoryNameFromDate);

            // Removes every invalid path character from the whole folder path, including the
            // configured base; documentName is appended afterwards and is not cleaned.
            path = CleanDirectoryName(path);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return "{0}\\{1}".SetParams(path, documentName);
        }

        /// <summary>
        /// Uses the same folder layout and directory creation as GetPathForEgrulDocument.
        /// </summary>
        public string GetPathForFinancialStatement(string documentName, DateTime creationDate)
        {
            var dirrectoryPath = _settingsService.GetSetting<string>("inf:DatabaseDirrectoryPath");
            var innerDirrectoryNameFromDate = "{0}_{1}".SetParams(creationDate.Month, creationDate.Year);

            var path = "{0}\\{1}\\Documents\\{2}".SetParams(
                dirrectoryPath,
                ModuleType.ContractorsCheck.ToDescription(),
                innerDirrectoryNameFromDate);

            path = CleanDirectoryName(path);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return "{0}\\{1}".SetParams(path, documentName);
        }

        private string CleanDirectoryName(string dirName)
        {
            return Path.GetInvalidPathChars().Aggregate(dirName, (current, c) => current.Replace(c.ToString(), string.Empty));
        }
    }
}
