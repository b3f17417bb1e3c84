using System.Windows.Controls;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for MainLeftView.xaml
    /// </summary>
    public partial class MainLeftView : UserControl
    {
        public MainLeftView()
        {
            InitializeComponent();
        }
    }
}
