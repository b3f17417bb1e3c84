/*
 * Hands the injected view model to the base view, then builds this view's declared controls.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioSettingsViewModel.
    /// </summary>
    public partial class PribevioSettingsView : BaseView<IPribevioSettingsViewModel>
    {
        public PribevioSettingsView(IPribevioSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
