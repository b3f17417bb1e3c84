/*
 * Holds the counter values for one connection, keyed by counter type, alongside the connection
 * identifier fixed at construction.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Fsgs.LogicLayer.Enums;

namespace LANBEREL.Fsgs.LogicLayer.Entities
{
    internal class ConnectionCountersInfo
    {
        private readonly Guid _connectionIdentifier;
        private readonly IDictionary<CounterType, long> _counters;

        public ConnectionCountersInfo(Guid connectionIdentifier)
        {
            _connectionIdentifier = connectionIdentifier;
            // A SortedDictionary makes enumeration follow CounterType order. It starts empty, and
            // callers fill it through Counters, which returns this same mutable instance.
            _counters = new SortedDictionary<CounterType, long>();
        }

        public Guid ConnectionIdentifier
        {
            get { return _connectionIdentifier; }
        }

        public IDictionary<CounterType, long> Counters
        {
            get { return _counters; }
        }
    }
}
