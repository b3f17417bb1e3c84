using System.Windows.Controls;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for CenterRegionsView.xaml
    /// </summary>
    public partial class CenterRegionsView : UserControl
    {
        public CenterRegionsView()
        {
            InitializeComponent();
        }
    }
}
