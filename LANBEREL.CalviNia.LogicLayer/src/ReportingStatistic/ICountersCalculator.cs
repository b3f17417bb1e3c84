/*
 * Computes counter values: a Calculate method fills the calculator, then GetCounterValue reads
 * each CounterType from that result.
 */
using System.Collections.Generic;
using LANBEREL.CalviNia.DAL.Entities;
using LANBEREL.CalviNia.LogicLayer.Enums;

namespace LANBEREL.CalviNia.LogicLayer.ReportingStatistic
{
    public interface ICountersCalculator
    {
        long GetCounterValue(CounterType counter);

        void CalculateForConnections(IEnumerable<IConnection> connections);

        void CalculateAll();
    }
}
