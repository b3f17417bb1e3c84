/*
 * Code-behind for the network settings view: the constructor hands the injected view model to
 * BaseView, then loads the XAML-defined content.
 */
using System.Windows.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for NetSettingsView.xaml
    /// </summary>
    public partial class NetSettingsView : BaseView<INetSettingsViewModel>
    {
        public NetSettingsView(INetSettingsViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }
    }
}
