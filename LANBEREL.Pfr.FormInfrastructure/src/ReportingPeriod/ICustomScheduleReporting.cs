using System.Collections.Generic;

namespace LANBEREL.Pfr.FormInfrastructure.ReportingPeriod
{
	/// <summary>
	/// произвольный график отчетности
	/// </summary>
	public interface ICustomScheduleReporting
	{
		/// <summary>
		/// Отчетный год
		/// </summary>
		int Year { get; }

		/// <summary>
		/// Custom reporting periods that belong to Year.
		/// </summary>
		List<CustomPeriod> CustomPeriodList { get; }//список произвольных отчетных периодов
	}
}
