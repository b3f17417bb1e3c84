/*
 * A disposable tracker that exposes a current value, a change event, a Free step and its child
 * trackers.
 */
using System;
using System.Collections.Generic;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    public interface IValueChange : IDisposable
    {
        event EventHandler<ValueEventArgs> OnValueChanged;
        object Value { get; }
        void Free();
        IList<IValueChange> GetChildren();
    }
}
