using LANBEREL.Utility.Reflection;

namespace LANBEREL.Infrastructure.Interface.Enums
{
    /// <summary>
    /// Действия с отчетностью.
    /// </summary>
    public enum ReportingPartsNames : byte
    {
        /// <summary>
        /// Не выбрано
        /// </summary>
        [StringValue("Не выбрано")]
        None,
        /// <summary>
        /// Создать новую
        /// </summary>
        [StringValue("Создать новую")]
        CreateNew,
        /// <summary>
        /// Создать из отправленного
        /// </summary>
        [StringValue("Создать из отправленного")]
        CreateFromSent,
        /// <summary>
        /// Импорт
        /// </summary>
        [StringValue("Импорт")]
        Import,
        /// <summary>
        /// Список документов
        /// </summary>
        [StringValue("Список документов")]
        ReportingList,
        /// <summary>
        /// Написать письмо
        /// </summary>
        [StringValue("Написать письмо")]
        Letter,
        /// <summary>
        /// Запрос на сверку
        /// </summary>
        [StringValue("Запрос на сверку")]
        Request,
        Statutory
    }
}
