/*
 * Extension that forwards to CollectionExtension.ToObservableCollection, exposing it under this
 * namespace for any sequence of items.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LANBEREL.Utility.Extensions.IEnumerableExtensions
{
    public static class IEnumerableExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> items)
        {
            return CollectionExtension.ToObservableCollection(items);
        }
    }
}
