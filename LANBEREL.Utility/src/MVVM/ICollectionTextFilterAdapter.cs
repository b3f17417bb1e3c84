using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// A pick list with a search box: the items of Source are wrapped in adapters, and Results
    /// holds those that match QueryText.
    /// </summary>
    public interface ICollectionTextFilterAdapter<T, TAdapter> : INotifyPropertyChanged
        where TAdapter : BindableBaseAdapter<T>
    {
        /// <summary>
        /// Setting the items drops the query and the selection without a selection event.
        /// </summary>
        IEnumerable<T> Source { get; set; }

        string QueryText { get; set; }

        IEnumerable<TAdapter> Results { get; }

        TAdapter SelectedResult { get; set; }

        /// <summary>
        /// Selects the adapter given as parameter.
        /// </summary>
        ICommand SelectCommand { get; }

        /// <summary>
        /// Drops the selection and the query; enabled while there is either.
        /// </summary>
        ICommand ClearResultCommand { get; }

        /// <summary>
        /// Adds a search rule under a caption. A non-empty query lists first the items that the
        /// first rule accepts, then those the next rule adds, and so on.
        /// </summary>
        void RegisterFilter(string name, Func<string, T, bool> filter);

        /// <summary>
        /// The listener gets a SelectionChangedEventArgs of the items whenever the selection
        /// changes; it is held weakly.
        /// </summary>
        void AddListener(IWeakEventListener listener);

        /// <summary>
        /// Empties the list.
        /// </summary>
        void Clear();
    }
}
