using System.Windows.Controls;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for StaticContentView.xaml
    /// </summary>
    public partial class StaticContentView : UserControl
    {
        public StaticContentView()
        {
            InitializeComponent();
        }
    }
}
