using System.Collections.Generic;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Interface.DocumentImport
{
    /// <summary>
    /// Интерфейс информации о результатах импорта группы документов.
    /// </summary>
    public interface IDocumentsGroupImportInfo
    {
        #region Public properties

        /// <summary>
        /// Импорт успешен?
        /// </summary>
        bool IsImportSuccess { get; set; }

        /// <summary>
        /// Активности импорта.
        /// </summary>
        IEnumerable<IDocumentsGroupImportActivity> ImportActivities { get; set; }

        /// <summary>
        /// Перечисление файлов импортированых документов.
        /// </summary>
        IEnumerable<string> ImportedFiles { get; set; }
        #endregion
    }
}
