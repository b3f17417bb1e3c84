/*
 * Places one company's navigation node in the connection tree: Company is read from the view model
 * on every access, and Module always returns Talrefen.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Talrefen.Module.Views
{
  /// <summary>
  /// Представление узла дерева навигации РПН для одной компании.
  /// </summary>
  public partial class TalrefenTreeView : BaseView<ITalrefenTreeViewModel>, IConnectionTree
  {
    public TalrefenTreeView(ITalrefenTreeViewModel viewModel)
    : base(viewModel)
    {
      InitializeComponent();
    }

    public ICompany Company { get { return ViewModel.Company; } }

    public ModuleType Module { get { return ModuleType.Talrefen; } }
  }
}
