/*
 * Code-behind for the reporting page: a plain UserControl with no view model of its own, which
 * only loads its XAML markup.
 */
using System.Windows.Controls;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for MainReportingPageView.xaml
    /// </summary>
    public partial class MainReportingPageView : UserControl
    {
        public MainReportingPageView()
        {
            InitializeComponent();
        }
    }
}
