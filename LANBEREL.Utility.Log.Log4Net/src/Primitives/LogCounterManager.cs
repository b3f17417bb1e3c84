using System.Collections.Concurrent;

namespace LANBEREL.Utility.Log.Log4Net.Primitives
{
    /// <summary>
    /// Named counters of logged events, one count per level value.
    /// </summary>
    public static class LogCounterManager
    {
        private static readonly ConcurrentDictionary<string, ConcurrentDictionary<int, long>> Counters =
            new ConcurrentDictionary<string, ConcurrentDictionary<int, long>>();

        /// <summary>
        /// Registers a counter; a name already registered keeps its counts.
        /// </summary>
        public static void AddName(string name)
        {
            Counters.GetOrAdd(name, n => new ConcurrentDictionary<int, long>());
        }

        /// <summary>
        /// Adds one event of the level to the counter; unregistered names are not counted.
        /// </summary>
        public static void IncCount(string name, int level)
        {
            ConcurrentDictionary<int, long> counts;
            if (Counters.TryGetValue(name, out counts))
                counts.AddOrUpdate(level, 1, (l, c) => c + 1);
        }

        /// <summary>
        /// Events of the level counted so far.
        /// </summary>
        public static long GetCount(string name, int level)
        {
            ConcurrentDictionary<int, long> counts;
            long count;
            return Counters.TryGetValue(name, out counts) && counts.TryGetValue(level, out count) ? count : 0;
        }
    }
}
