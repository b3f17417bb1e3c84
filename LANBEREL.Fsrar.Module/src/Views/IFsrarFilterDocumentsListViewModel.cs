using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// ViewModel для фильтра документов.
    /// </summary>
    public interface IFsrarFilterDocumentsListViewModel : IViewModel
    {
    }
}
