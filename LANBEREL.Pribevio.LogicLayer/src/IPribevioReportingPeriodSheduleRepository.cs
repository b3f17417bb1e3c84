using LANBEREL.Repository.ReportingShedule;

namespace LANBEREL.Pribevio.LogicLayer
{
	/// <summary>
	/// Графики представления отчетности в ФСС
	/// </summary>
	public interface IPribevioReportingPeriodSheduleRepository : IReportingPeriodSheduleRepository
	{
	}
}
