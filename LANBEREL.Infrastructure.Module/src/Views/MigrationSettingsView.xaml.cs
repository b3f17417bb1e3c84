/*
 * Code-behind for the migration settings dialog: it passes its view model to BaseView, loads the
 * XAML and returns that same view model as the source that tells the host when the dialog may
 * close.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for MigrationSettingsView.xaml
    /// </summary>
    public partial class MigrationSettingsView : BaseView<IMigrationSettingsViewModel>, INotifyCanCloseView
    {
        public MigrationSettingsView(IMigrationSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }
    }
}
