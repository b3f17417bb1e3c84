/*
 * Code-behind that loads the collapsed dictionary picker's markup and binds it to the supplied
 * view model.
 */
using System.Windows.Controls;

#nullable disable
namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls;

public partial class CollapsedPagingDic : UserControl
{
  public CollapsedPagingDic(ICollapsedPagingViewModel viewModel)
  {
    this.InitializeComponent();
    this.DataContext = viewModel;
  }
}
