/*
 * Code-behind for the interface structure settings view: it passes the injected view model to
 * BaseView and loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for UIStructureSettingsView.xaml
    /// </summary>
    public partial class UIStructureSettingsView : BaseView<IUIStructureSettingsViewModel>
    {
        public UIStructureSettingsView(IUIStructureSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
