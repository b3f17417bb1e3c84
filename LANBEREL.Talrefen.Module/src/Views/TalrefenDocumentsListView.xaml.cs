using System;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Talrefen.Module.Views
{
  /// <summary>
  /// Логика взаимодействия для TalrefenDocumentsList.xaml
  /// </summary>
  internal partial class TalrefenDocumentsListView : BaseView<ITalrefenDocumentsListViewModel>
  {
    public TalrefenDocumentsListView(ITalrefenDocumentsListViewModel viewModel, IApplicationState appState)
    : base(viewModel)
    {
       // 276 - высота не занимаемого view элементами. 70 - высота элемента ListBox'a.
      viewModel.ItemsPerPage = Convert.ToInt32(Math.Floor((appState.WindowStartHeight - 276) / 70));
      InitializeComponent();
    }
  }
}
