using System.ComponentModel;

namespace LANBEREL.Utility.WPF.Common
{
    /// <summary>
    /// A value that a view edits through a binding to <see cref="Value"/>.
    /// </summary>
    public interface IUIValueContainer<T> : INotifyPropertyChanged
    {
        T Value { get; set; }
    }
}
