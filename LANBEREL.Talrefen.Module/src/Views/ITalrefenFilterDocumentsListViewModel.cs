using LANBEREL.Utility.MVVM;

namespace LANBEREL.Talrefen.Module.Views
{
  /// <summary>
  /// ViewModel для фильтра документов.
  /// </summary>
  public interface ITalrefenFilterDocumentsListViewModel : IViewModel
  {
  }
}
