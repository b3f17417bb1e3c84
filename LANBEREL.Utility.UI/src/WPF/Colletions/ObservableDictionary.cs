/*
 * Wraps a Dictionary and raises change events on every change, using KeyValuePair items. Reads
 * pass straight to the inner dictionary. Writes go through Add, the indexer, Remove or Clear, and
 * each raises CollectionChanged and then PropertyChanged. Count is reported only when the number
 * of entries changes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace LANBEREL.Utility.WPF.Colletions
{
    /// <summary>
    /// Dictionary that tells bound views of every change; the items are its key-value pairs.
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : IDictionary<TKey, TValue>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        /// <summary>
        /// Holds all state; enumeration order is that of this dictionary.
        /// </summary>
        private readonly Dictionary<TKey, TValue> _items = new Dictionary<TKey, TValue>();

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        public TValue this[TKey key]
        {
            get { return _items[key]; }
            set
            {
                TValue oldValue;
                // An existing key raises Replace with the new and old pairs and reports only
                // "Item[]", since Count is unchanged. A new key goes through Add.
                if (_items.TryGetValue(key, out oldValue))
                {
                    _items[key] = value;
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace,
                        new KeyValuePair<TKey, TValue>(key, value), new KeyValuePair<TKey, TValue>(key, oldValue)));
                    // "Item[]" is the property name WPF indexer bindings listen for.
                    OnPropertyChanged("Item[]");
                }
                else
                {
                    Add(key, value);
                }
            }
        }

        public ICollection<TKey> Keys
        {
            // A read-only live view of the inner dictionary's keys; Values works the same way.
            get { return _items.Keys; }
        }

        public ICollection<TValue> Values
        {
            get { return _items.Values; }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(TKey key, TValue value)
        {
            // A duplicate key makes Dictionary.Add throw before any event is raised.
            _items.Add(key, value);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new KeyValuePair<TKey, TValue>(key, value)));
            OnCountChanged();
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public bool Remove(TKey key)
        {
            TValue value;
            // A missing key returns false and raises nothing.
            if (!_items.TryGetValue(key, out value))
            {
                return false;
            }

            _items.Remove(key);
            // A removal reported with an index would need the pair's position; views re-read all.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            OnCountChanged();
            return true;
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            // The pair is removed only when both key and value match, with values compared by the
            // default equality comparer.
            return Contains(item) && Remove(item.Key);
        }

        public void Clear()
        {
            _items.Clear();
            // Reset and Count are raised even when the dictionary was already empty.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            OnCountChanged();
        }

        public bool ContainsKey(TKey key)
        {
            return _items.ContainsKey(key);
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            return ((ICollection<KeyValuePair<TKey, TValue>>)_items).Contains(item);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return _items.TryGetValue(key, out value);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<TKey, TValue>>)_items).CopyTo(array, arrayIndex);
        }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void OnCountChanged()
        {
            OnPropertyChanged("Count");
            OnPropertyChanged("Item[]");
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // The handler is copied to a local, so a subscriber removed between the check and the
            // call cannot cause a null call.
            var handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
