namespace LANBEREL.Talrefen.LogicLayer.ReportingStatistic
{
	using LANBEREL.Talrefen.DAL.Entities;
	using LANBEREL.Talrefen.LogicLayer.Enums;
	using System.Collections.Generic;

	public interface ICountersCalculator
	{
		/// <summary>
		/// Получить значение счётчика.
		/// </summary>
		/// <param name="counter"> Счётчик. </param>
		/// <returns> Значение. </returns>
		long GetCounterValue(CounterType counter);

		/// <summary>
		/// Посчитать счётчики для указанных подразделений.
		/// </summary>
		/// <param name="connections"> Подразделения. </param>
		void CalculateForConnections(IEnumerable<IConnection> connections);


		/// <summary>
		/// Calculates counters over all data; used for the all-companies totals.
		/// </summary>
		void CalculateAll();
	}
}
