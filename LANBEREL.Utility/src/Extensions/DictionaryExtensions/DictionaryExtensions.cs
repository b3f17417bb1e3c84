using System.Collections.Generic;

namespace LANBEREL.Utility.Extensions.DictionaryExtensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// The value of the key; <paramref name="defaultValue"/> when the dictionary lacks the key.
        /// </summary>
        public static TValue GetValueWithKey<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key,
            TValue defaultValue = default(TValue))
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : defaultValue;
        }
    }
}
