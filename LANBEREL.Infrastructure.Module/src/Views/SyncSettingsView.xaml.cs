/*
 * Code-behind for the sync settings view: it passes the injected view model to BaseView and loads
 * the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for SyncSettingsView.xaml
    /// </summary>
    public partial class SyncSettingsView : BaseView<ISyncSettingsViewModel>
    {
        public SyncSettingsView(ISyncSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
