/*
 * WPF user control whose constructor builds its interface from the accompanying XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    /// <summary>
    /// Interaction logic for CompanyTreeFilterView.xaml
    /// </summary>
    public partial class CompanyTreeFilterView : UserControl
    {
        public CompanyTreeFilterView()
        {
            // Loads the XAML; without this call the control shows nothing and its named elements
            // stay null.
            InitializeComponent();
        }
    }
}
