/*
 * Code-behind that loads the paged dictionary markup and binds it to the supplied view model.
 */
using System.Windows.Controls;

#nullable disable
namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls;

public partial class PagingDictionary : UserControl
{
  public PagingDictionary(IPagingDictionaryViewModel viewModel)
  {
    this.InitializeComponent();
    this.DataContext = viewModel;
  }
}
