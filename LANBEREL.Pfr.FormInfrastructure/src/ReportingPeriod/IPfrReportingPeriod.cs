using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.FormInfrastructure.ReportingPeriod
{
    /// <summary>
    /// Вид отчетного периода сведений ПФР
    /// </summary>
    public interface IPfrReportingPeriod
    {
        /// <summary>
        /// отчетный период
        /// </summary>
        PfrReportingPeriodType PeriodType { get; }

        /// <summary>
        /// описание в родительском падеже для генерации имени
        /// </summary>
        string Description { get; }
    }
}
