/*
 * Hosts the filter for the document list: the constructor passes the view model to the base view,
 * then builds the controls through InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Talrefen.Module.Views
{
  /// <summary>
  /// Представление фильтра списка документов РПН.
  /// </summary>
  internal partial class TalrefenFilterDocumentsListView : BaseView<ITalrefenFilterDocumentsListViewModel>
  {
    public TalrefenFilterDocumentsListView(ITalrefenFilterDocumentsListViewModel viewModel)
    : base(viewModel)
    {
      InitializeComponent();
    }
  }
}
