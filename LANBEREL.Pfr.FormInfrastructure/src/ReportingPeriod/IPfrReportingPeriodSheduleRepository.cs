using LANBEREL.Repository.ReportingShedule;

namespace LANBEREL.Pfr.FormInfrastructure.ReportingPeriod
{
    /// <summary>
    /// Графики представления отчетности в ПФР
    /// </summary>
    public interface IPfrReportingPeriodSheduleRepository : IReportingPeriodSheduleRepository
    {
    }
}
