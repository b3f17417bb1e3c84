using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.DocumentImport
{
    /// <summary>
    /// Интерфейс информации об одном импортированном документе.
    /// </summary>
    public interface IDocumentImportInfo
    {
        #region Public properties

        /// <summary>
        /// Тип документа.
        /// </summary>
        ModuleType? Module { get; set; }

        /// <summary>
        /// Имя организации.
        /// </summary>
        string CompanyName { get; set; }

        /// <summary>
        /// Имя импортированного документа.
        /// </summary>
        string ImportedDocName { get; set; }

        /// <summary>
        /// Описание импорта документа.
        /// </summary>
        string ImportDescription { get; set; }

        /// <summary>
        /// Признак успешности импорта.
        /// </summary>
        bool IsImportSuccess { get; set; }

        /// <summary>
        /// Активность импорта.
        /// </summary>
        IDocumentImportActivity ImportActivity { get; set; }

        /// <summary>
        /// Имя исходного файла
        /// </summary>
        string SourceFileName { get; set; }

        /// <summary>
        /// Требуется показать уведомление, что загружается устаревшая/актуальная версия документа
        /// </summary>
        bool NeedShowNotificationActualVersion { get; set; }

        /// <summary>
        /// Признак наличия предварительно заполненной формы
        /// в документе (данные в документе)
        /// </summary>
        bool IsDocumentHasTheForm { get; set; }

        #endregion
    }
}
