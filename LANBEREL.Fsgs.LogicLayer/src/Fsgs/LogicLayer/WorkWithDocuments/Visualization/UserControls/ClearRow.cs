/*
 * Hosts the ClearRow view and sets the given ClearRowViewModel as its data context, so the markup
 * binds to that view model.
 */
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.UserControls
{
    /// <summary>
    /// Interaction logic for ClearRow.xaml
    /// </summary>
    public partial class ClearRow : UserControl
    {
        public ClearRow(ClearRowViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;
        }
    }
}
