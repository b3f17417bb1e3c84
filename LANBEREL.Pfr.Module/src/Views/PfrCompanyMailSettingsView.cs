/*
 * Company mail-settings screen: the injected view model goes to the base view before
 * InitializeComponent builds the controls defined in the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Настройки обмена почтой подключений ПФР организации.
    /// </summary>
    public partial class PfrCompanyMailSettingsView : BaseView<IPfrCompanyMailSettingsViewModel>
    {
        public PfrCompanyMailSettingsView(IPfrCompanyMailSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
