using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsrar.FormInfrastructure.Enums
{
    /// <summary>
    /// Параметры запроса (поиск значений в файле)
    /// </summary>
    public enum FsrarReportParams
    {
        /// <summary>
        /// ИНН налогоплательщика
        /// </summary>
        [StringValue("InnNP", CultureValue.NotCare)]
        INN_NP,

        /// <summary>
        /// КПП налогоплательщика
        /// </summary>
        [StringValue("KppNP", CultureValue.NotCare)]
        KPP_NP,

        /// <summary>
        /// Код формы
        /// </summary>
        [StringValue("FormCode", CultureValue.NotCare)]
        FormCode,

        /// <summary>
        /// Версия формы
        /// </summary>
        [StringValue("FormVersion", CultureValue.NotCare)]
        FormVersion,

        /// <summary>
        /// Год отчета
        /// </summary>
        [StringValue("ReportingYear", CultureValue.NotCare)]
        ReportingYear,

        /// <summary>
        /// Период
        /// </summary>
        [StringValue("ReportingPeriod", CultureValue.NotCare)]
        ReportingPeriod,
    }
}
