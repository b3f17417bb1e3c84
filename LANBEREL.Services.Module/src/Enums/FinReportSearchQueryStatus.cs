/*
 * Status of a financial-report search query, with StringValue display text on each known state.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Services.Module.Enums
{
    /// <summary>
    /// Статус запроса бухгалтерской отчетности
    /// </summary>
    public enum FinReportSearchQueryStatus
    {
        /// <summary>
        /// Unknown is the only member without a StringValue attribute.
        /// </summary>
        Unknown = -1,

        [StringValue("Ожидание")]
        Process = 0,

        [StringValue("Готов к загрузке")]
        ReadyToDownload = 1,

        [StringValue("Ошибка")]
        Error = 2
    }
}
