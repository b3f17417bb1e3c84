/*
 * Maps a sequence of connection Guids to a sequence of FsgsCountersInfo results.
 */
using System;
using System.Collections.Generic;

namespace LANBEREL.Fsgs.LogicLayer.CountersCalculator
{
    public interface ICountersCalculator
    {
        IEnumerable<FsgsCountersInfo> Calculate(IEnumerable<Guid> connectionsIdentifiers);
    }
}
