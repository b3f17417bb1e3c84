using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pribevio.FormInfrastructure.Enums
{
    /// <summary>
    /// Параметры отчета, значения которых ищутся в файле (имя параметра в карте путей - StringValue)
    /// </summary>
    public enum PribevioReportParams
    {
        /// <summary>
        /// Отчетный год
        /// </summary>
        [StringValue("YEAR")]
        YEAR,
        /// <summary>
        /// Отчетный квартал
        /// </summary>
        [StringValue("QUART")]
        QUART,
        /// <summary>
        /// Номер документа
        /// </summary>
        [StringValue("NumberDocument")]
        NumberDocument,
        /// <summary>
        /// Номер информационного сообщения
        /// </summary>
        [StringValue("INUM")]
        INUM
    }
}
