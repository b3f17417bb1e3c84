/*
 * Code-behind for the interface settings view: it passes the injected view model to BaseView and
 * loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for UISettingsView.xaml
    /// </summary>
    public partial class UISettingsView : BaseView<IUISettingsViewModel>
    {
        public UISettingsView(IUISettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
