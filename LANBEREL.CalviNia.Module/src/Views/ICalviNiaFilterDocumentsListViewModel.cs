using LANBEREL.Utility.MVVM;

namespace LANBEREL.CalviNia.Module.Views
{
    /// <summary>
    /// ViewModel для фильтра документов.
    /// </summary>
    public interface ICalviNiaFilterDocumentsListViewModel : IViewModel
    {
    }
}
