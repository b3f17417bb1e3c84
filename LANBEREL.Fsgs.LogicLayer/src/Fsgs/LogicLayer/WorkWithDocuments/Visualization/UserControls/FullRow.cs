/*
 * Hosts the FullRow view and sets the given FullRowViewModel as its data context for the markup
 * bindings.
 */
using System.Windows.Controls;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls
{
    /// <summary>
    /// Interaction logic for FullRow.xaml
    /// </summary>
    public partial class FullRow : UserControl
    {
        public FullRow(FullRowViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
