using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Представление списка изменений версии.
    /// </summary>
    public interface IChangesListView : IView<IChangesListViewModel>, INotifyCanCloseView
    {
    }
}
