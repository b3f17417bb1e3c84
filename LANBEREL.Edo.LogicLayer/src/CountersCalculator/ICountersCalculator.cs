/*
 * Calculate works per connection; GetCounterValue returns a counter, selected by CounterType, as a
 * long.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Enums;

namespace LANBEREL.Edo.LogicLayer.CountersCalculator
{
	public interface ICountersCalculator
	{
		void Calculate(IConnection connection);
		long GetCounterValue(CounterType counter);
	}
}
