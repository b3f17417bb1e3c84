/*
 * WPF user control code-behind whose visual content is declared in paired XAML.
 */
using System.Windows.Controls;

namespace FinancialAnalysis.Module.Views
{
    public partial class ChartView : UserControl
    {
        public ChartView()
        {
            // Loads the XAML-declared content into this control.
            InitializeComponent();
        }
    }
}
