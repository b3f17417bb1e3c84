using System.Collections;
using System.Windows;

namespace LANBEREL.Utility.WPF
{
    public static class ResourceDictionaryExtensions
    {
        /// <summary>
        /// Copies the dictionary with all its merged dictionaries into one dictionary without
        /// merged ones, so lookups no longer walk the merge tree. Where keys repeat, the value
        /// that the original lookup would find wins: the dictionary's own over its merged ones,
        /// and a later merged dictionary over an earlier one.
        /// </summary>
        public static ResourceDictionary ToFlatDictionary(this ResourceDictionary dictionary)
        {
            var result = new ResourceDictionary();
            CopyInto(dictionary, result);
            return result;
        }

        private static void CopyInto(ResourceDictionary source, ResourceDictionary target)
        {
            foreach (var merged in source.MergedDictionaries)
            {
                CopyInto(merged, target);
            }

            foreach (DictionaryEntry entry in source)
            {
                target[entry.Key] = entry.Value;
            }
        }
    }
}
