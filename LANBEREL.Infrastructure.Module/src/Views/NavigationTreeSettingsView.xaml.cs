/*
 * Code-behind for the navigation tree settings dialog: it passes its view model to BaseView, loads
 * the XAML and returns that view model as the source that tells the host when the dialog may
 * close.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for NavigationTreeSettingsView.xaml
    /// </summary>
    public partial class NavigationTreeSettingsView : BaseView<INavigationTreeSettingsViewModel>, INotifyCanCloseView
    {
        public NavigationTreeSettingsView(INavigationTreeSettingsViewModel viewModel)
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
