/*
 * Code-behind for a plain UserControl that only loads its XAML and has no view model.
 */
using System.Windows.Controls;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for DirtyDocumentsListFilterView.xaml
    /// </summary>
    public partial class DirtyDocumentsListFilterView : UserControl
    {
        public DirtyDocumentsListFilterView()
        {
            InitializeComponent();
        }
    }
}
