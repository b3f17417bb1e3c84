/*
 * Keeps a list of adapter wrappers built from Source and recomputes Results whenever Source,
 * QueryText or the filters change. Assigning Source rebuilds the wrappers and clears both query
 * and selection. SelectCommand and ClearResultCommand drive SelectedResult, and each change of it
 * is pushed to weakly referenced listeners with the unwrapped items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// A pick list over Source with a search box. An empty query lists every item; a non-empty one
    /// lists the matches of the registered filters in the order they were registered, at most
    /// maxResultCount of them (0 means no cap). Without filters every item is listed.
    /// </summary>
    public class CollectionTextFilterAdapter<T, TAdapter> : NotificationObject, ICollectionTextFilterAdapter<T, TAdapter>
        where TAdapter : BindableBaseAdapter<T>, new()
    {
        private readonly int _maxResultCount;
        /// <summary>
        /// Each entry is a name plus a test that takes the query text and the item; registration
        /// order sets result order.
        /// </summary>
        private readonly List<KeyValuePair<string, Func<string, T, bool>>> _filters = new List<KeyValuePair<string, Func<string, T, bool>>>();
        /// <summary>
        /// Listeners are held weakly, so registering does not keep them alive; dead entries are
        /// pruned on each selection change.
        /// </summary>
        private readonly List<WeakReference<IWeakEventListener>> _listeners = new List<WeakReference<IWeakEventListener>>();
        private readonly DelegateCommand<TAdapter> _selectCommand;
        private readonly DelegateCommand _clearResultCommand;

        private IEnumerable<T> _source;
        private List<TAdapter> _items = new List<TAdapter>();
        private string _queryText;
        private IEnumerable<TAdapter> _results = Enumerable.Empty<TAdapter>();
        private TAdapter _selectedResult;

        public CollectionTextFilterAdapter()
            : this(0)
        {
        }

        public CollectionTextFilterAdapter(int maxResultCount)
            : this(Enumerable.Empty<T>(), maxResultCount)
        {
        }

        public CollectionTextFilterAdapter(IEnumerable<T> source, int maxResultCount)
        {
            _maxResultCount = maxResultCount;
            // Select is disabled for a null argument, so this command never clears the selection;
            // ClearResultCommand does that.
            _selectCommand = new DelegateCommand<TAdapter>(x => SelectedResult = x, x => x != null);
            // Clearing resets both query and selection. It can run only when either is set, which
            // is why every change to those raises RaiseCanExecuteChanged.
            _clearResultCommand = new DelegateCommand(() =>
            {
                QueryText = null;
                SelectedResult = null;
            }, () => SelectedResult != null || !string.IsNullOrEmpty(QueryText));
            Source = source;
        }

        public IEnumerable<T> Source
        {
            get { return _source; }
            set
            {
                _source = value ?? Enumerable.Empty<T>();
                _items = _source.Select(x => new TAdapter { AdaptedItem = x }).ToList();
                // Query and selection are reset through their fields, which skips the setters. No
                // selection-changed event reaches listeners; the three notifications below
                // announce the reset instead.
                _queryText = null;
                _selectedResult = null;
                RaisePropertyChanged("Source");
                RaisePropertyChanged("QueryText");
                RaisePropertyChanged("SelectedResult");
                _clearResultCommand.RaiseCanExecuteChanged();
                UpdateResults();
            }
        }

        public string QueryText
        {
            get { return _queryText; }
            set
            {
                // Equal text returns early and avoids a needless filter pass. Null and empty count
                // as different values here, but both list every item.
                if (_queryText == value)
                {
                    return;
                }

                _queryText = value;
                RaisePropertyChanged("QueryText");
                _clearResultCommand.RaiseCanExecuteChanged();
                UpdateResults();
            }
        }

        public IEnumerable<TAdapter> Results
        {
            get { return _results; }
        }

        public TAdapter SelectedResult
        {
            get { return _selectedResult; }
            set
            {
                if (ReferenceEquals(_selectedResult, value))
                {
                    return;
                }

                var oldValue = _selectedResult;
                _selectedResult = value;
                RaisePropertyChanged("SelectedResult");
                _clearResultCommand.RaiseCanExecuteChanged();
                // Listeners get the unwrapped items, with default(T) for no selection on either
                // side.
                DeliverSelectionChanged(new SelectionChangedEventArgs<T>(
                    oldValue == null ? default(T) : oldValue.AdaptedItem,
                    value == null ? default(T) : value.AdaptedItem));
            }
        }

        public ICommand SelectCommand
        {
            get { return _selectCommand; }
        }

        public ICommand ClearResultCommand
        {
            get { return _clearResultCommand; }
        }

        public void RegisterFilter(string name, Func<string, T, bool> filter)
        {
            _filters.Add(new KeyValuePair<string, Func<string, T, bool>>(name, filter));
            UpdateResults();
        }

        public void AddListener(IWeakEventListener listener)
        {
            lock (_listeners)
            {
                _listeners.Add(new WeakReference<IWeakEventListener>(listener));
            }
        }

        public void Clear()
        {
            Source = null;
        }

        private void UpdateResults()
        {
            var text = _queryText;
            var items = _items;
            // With no query or no filters, every wrapper is listed, copied into a new list.
            if (string.IsNullOrEmpty(text) || _filters.Count == 0)
            {
                _results = items.ToList();
            }
            else
            {
                var found = new List<TAdapter>();
                var taken = new HashSet<TAdapter>();
                // Filters run in registration order, and each one scans all items. The taken set
                // keeps an item matched by two filters from appearing twice. With filters A then B
                // over items x, y, z, where A matches z and B matches x and z, the results are z,
                // x.
                foreach (var filter in _filters.ToList())
                {
                    foreach (var item in items)
                    {
                        // Once the cap is reached, each remaining inner loop stops at once. With a
                        // cap of 1 in the example above, only z is listed.
                        if (_maxResultCount > 0 && found.Count >= _maxResultCount)
                        {
                            break;
                        }

                        if (!taken.Contains(item) && filter.Value(text, item.AdaptedItem))
                        {
                            taken.Add(item);
                            found.Add(item);
                        }
                    }
                }

                _results = found;
            }

            RaisePropertyChanged("Results");
        }

        private void DeliverSelectionChanged(SelectionChangedEventArgs<T> e)
        {
            List<IWeakEventListener> listeners;
            lock (_listeners)
            {
                // Under the lock, collected listeners are dropped and live ones copied out, so the
                // callbacks below run without holding the lock.
                _listeners.RemoveAll(x =>
                {
                    IWeakEventListener target;
                    return !x.TryGetTarget(out target);
                });
                listeners = _listeners.Select(x =>
                {
                    IWeakEventListener target;
                    x.TryGetTarget(out target);
                    return target;
                }).Where(x => x != null).ToList();
            }

            foreach (var listener in listeners)
            {
                listener.ReceiveWeakEvent(GetType(), this, e);
            }
        }
    }
}
