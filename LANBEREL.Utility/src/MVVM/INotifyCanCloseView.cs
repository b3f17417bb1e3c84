using LANBEREL.Utility.Interactions;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// A view whose dialog closes when the object it returns reports CanCloseDialog.
    /// </summary>
    public interface INotifyCanCloseView
    {
        INotifyCanCloseChanged GetCanCloseChanged();
    }
}
