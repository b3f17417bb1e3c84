using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace LANBEREL.Utility.WPF.Colletions
{
    /// <summary>
    /// The items of a source collection that pass <see cref="Filter"/>, in source order. Views bound
    /// to it see the change when the filter or the source changes.
    /// </summary>
    public class FilterableNotifiableCollection<T> : IEnumerable<T>, INotifyCollectionChanged
    {
        private readonly ObservableCollection<T> _source;
        private Func<T, bool> _filter;

        public FilterableNotifiableCollection(ObservableCollection<T> source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            _source = source;
            _source.CollectionChanged += (sender, e) => OnReset();
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Items for which it returns false are left out; null shows every item.
        /// </summary>
        public Func<T, bool> Filter
        {
            get { return _filter; }
            set
            {
                _filter = value;
                OnReset();
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            var filter = _filter;
            return (filter == null ? _source : _source.Where(filter)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void OnReset()
        {
            var handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }
    }
}
