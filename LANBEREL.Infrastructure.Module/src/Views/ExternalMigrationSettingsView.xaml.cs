/*
 * Code-behind for the external migration settings view: it passes the view model to BaseView and
 * loads the XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for ExternalMigrationSettingsView.xaml
    /// </summary>
    internal partial class ExternalMigrationSettingsView : BaseView<IExternalMigrationSettingsViewModel>
    {
        public ExternalMigrationSettingsView(IExternalMigrationSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
