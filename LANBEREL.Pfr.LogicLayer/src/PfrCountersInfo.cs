using System;
using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Enums;

namespace LANBEREL.Pfr.LogicLayer
{
    /// <summary>
    /// Counters of one connection, a value for every <see cref="CounterType"/>.
    /// </summary>
    public class PfrCountersInfo
    {
        public Guid ConnectionIdentifier { get; set; }
        public IDictionary<CounterType, long> Counters { get; set; }
    }
}
