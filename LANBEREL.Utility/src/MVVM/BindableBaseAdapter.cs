using Microsoft.Practices.Prism.ViewModel;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// Wraps an item for display in a list; derived adapters expose the item's fields to bindings.
    /// </summary>
    public abstract class BindableBaseAdapter<T> : NotificationObject
    {
        private T _adaptedItem;

        public T AdaptedItem
        {
            get { return _adaptedItem; }
            set
            {
                _adaptedItem = value;
                // The derived adapters read their fields from the item, so all of them change.
                RaisePropertyChanged(string.Empty);
            }
        }
    }
}
