/*
 * Pairs a string prefix with a key. Compare is true only for a non-null other with an equal prefix
 * and a key equal by the default comparer. ToString gives "prefix:key".
 */
using System.Collections.Generic;

namespace LANBEREL.Utility.Common
{
    public class CompoundKey<T> : ICompoundKey<T>
    {
        public CompoundKey(string prefix, T key)
        {
            Prefix = prefix;
            Key = key;
        }

        public string Prefix { get; private set; }

        public T Key { get; private set; }

        public bool Compare(ICompoundKey<T> other)
        {
            return other != null && Prefix == other.Prefix && EqualityComparer<T>.Default.Equals(Key, other.Key);
        }

        public override string ToString()
        {
            return Prefix + ":" + Key;
        }
    }
}
