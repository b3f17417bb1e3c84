/*
 * Settings view of the PFR module, bound to the view model passed in through the base view
 * constructor.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Настройки модуля ПФР.
    /// </summary>
    public partial class PfrSettingsView : BaseView<IPfrSettingsViewModel>
    {
        public PfrSettingsView(IPfrSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
