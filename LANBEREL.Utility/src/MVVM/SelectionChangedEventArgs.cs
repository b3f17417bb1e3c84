using System;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// A selection that changed from OldValue to NewValue; a cleared selection has a null NewValue.
    /// </summary>
    public class SelectionChangedEventArgs<T> : EventArgs
    {
        public SelectionChangedEventArgs(T oldValue, T newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public T OldValue { get; private set; }

        public T NewValue { get; private set; }
    }
}
