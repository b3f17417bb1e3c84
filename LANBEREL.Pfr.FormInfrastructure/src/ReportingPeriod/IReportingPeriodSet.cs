using System.Collections.Generic;
using LANBEREL.Repository;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.Pfr.FormInfrastructure.ReportingPeriod
{
	/// <summary>
	/// Набор типов отчетных периодов
	/// </summary>
	public interface IReportingPeriodSet
	{
		/// <summary>
		/// Все типы из набора
		/// </summary>
		IEnumerable<IPfrReportingPeriod> AllPfrPeriods { get; }

		/// <summary>
		/// Все сопоставленные типы
		/// </summary>
		IEnumerable<IReportingPeriod> AllPeriods { get; }

		/// <summary>
		/// отчетные периоды по условию
		/// </summary>
		IEnumerable<IPfrReportingPeriod> PeriodsByCondition(System.Predicate<IPfrReportingPeriod> predicate);

		/// <summary>
		/// Вернуть отчетный период по коду
		/// </summary>
		IReportingPeriod GetPeriodFrom(string quarterCode);

		/// <summary>
		/// Вернуть отчетный период по месяцу
		/// </summary>
		IReportingPeriod GetPeriodFrom(byte month);
	}
}
