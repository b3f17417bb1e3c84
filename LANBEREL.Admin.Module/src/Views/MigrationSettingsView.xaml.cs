/*
 * Code-behind that hands the injected migration view model to BaseView and loads the XAML layout.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Admin.Module.Views
{
    public partial class MigrationSettingsView : BaseView<IMigrationSettingsViewModel>
    {
        public MigrationSettingsView(IMigrationSettingsViewModel viewModel)
            : base(viewModel)
        {
            this.InitializeComponent();
        }
    }
}
