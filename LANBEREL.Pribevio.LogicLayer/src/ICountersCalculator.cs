/*
 * Contract for computing exchange counters for one connection, several connections or all, then
 * reading a value by CounterType.
 */
using System.Collections.Generic;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Enums;

namespace LANBEREL.Pribevio.LogicLayer
{
    public interface ICountersCalculator
    {
        void CalculateForConnection(IConnection connection);
        long GetCounterValue(CounterType counter);
        void CalculateForConnections(IEnumerable<IConnection> connections);
        void CalculateAll();
    }
}
