using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace LANBEREL.Utility.Extensions
{
    public static class CollectionExtension
    {
        public static void Foreach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> items)
        {
            return new ObservableCollection<T>(items);
        }

        /// <summary>
        /// Adds the item unless the collection already has it.
        /// </summary>
        public static void AddIfNotContains<T>(this ICollection<T> items, T item)
        {
            if (!items.Contains(item))
                items.Add(item);
        }

        public static void AddIfNotNull<T>(this ICollection<T> items, T item) where T : class
        {
            if (item != null)
                items.Add(item);
        }

        /// <summary>
        /// The value of the key; default when the dictionary lacks the key.
        /// </summary>
        public static TValue GetValueWithKey<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            return DictionaryExtensions.DictionaryExtensions.GetValueWithKey(dictionary, key);
        }

        /// <summary>
        /// The value of the key; default when the dictionary lacks the key.
        /// </summary>
        public static TValue GetValueAs<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary.GetValueWithKey(key);
        }

        /// <summary>
        /// The text of the key converted to <typeparamref name="T"/>; default when the key is missing or empty.
        /// </summary>
        public static T GetValueAs<T>(this IDictionary<string, string> dictionary, string key)
        {
            string value;
            if (!dictionary.TryGetValue(key, out value) || string.IsNullOrEmpty(value))
                return default(T);
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The item at <paramref name="index"/>; null when the array is null or shorter.
        /// </summary>
        public static object GetParam(this object[] data, int index)
        {
            return data != null && index >= 0 && index < data.Length ? data[index] : null;
        }

        /// <summary>
        /// A list of clones of the items.
        /// </summary>
        public static List<T> CloneItems<T>(this List<T> items) where T : ICloneable
        {
            return items.Select(i => (T)i.Clone()).ToList();
        }

        /// <summary>
        /// An array of clones of the items.
        /// </summary>
        public static T[] CloneItems<T>(this T[] items) where T : ICloneable
        {
            return items.Select(i => (T)i.Clone()).ToArray();
        }
    }
}
