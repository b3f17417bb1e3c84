using LANBEREL.Repository.ReportingShedule;

namespace LANBEREL.Fsrar.FormInfrastructure
{
    /// <summary>
    /// Графики представления отчетности в ФСРАР
    /// </summary>
    public interface IFsrarReportingSheduleRepository : IReportingPeriodSheduleRepository
    {
    }
}
