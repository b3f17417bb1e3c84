/*
 * Computes counters info for the given connection identifiers.
 */
using System;
using System.Collections.Generic;

namespace LANBEREL.Pfr.LogicLayer
{
    public interface ICountersCalculator
    {
        IEnumerable<PfrCountersInfo> Calculate(IEnumerable<Guid> connectionsIdentifier);
    }
}
