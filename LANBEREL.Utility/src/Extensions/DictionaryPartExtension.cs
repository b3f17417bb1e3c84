using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Utility.Extensions
{
    public static class DictionaryPartExtension
    {
        /// <summary>
        /// The entries from position <paramref name="from"/> to position <paramref name="to"/>
        /// inclusive, in the dictionary's enumeration order.
        /// </summary>
        public static IDictionary<TKey, TValue> GetPart<TKey, TValue>(this IDictionary<TKey, TValue> items, int from, int to)
        {
            return items.Skip(from).Take(to - from + 1).ToDictionary(x => x.Key, x => x.Value);
        }
    }
}
