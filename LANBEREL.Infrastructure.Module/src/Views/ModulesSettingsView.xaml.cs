/*
 * Code-behind for the modules settings view: it passes the injected view model to BaseView and
 * loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for ModulesSettingsView.xaml
    /// </summary>
    public partial class ModulesSettingsView : BaseView<IModulesSettingsViewModel>
    {
        public ModulesSettingsView(IModulesSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
