using LANBEREL.Infrastructure.Interface.Controls;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxTreeSettingsViewModel; the settings host saves the grouping mode through it.
    /// </summary>
    public partial class TaxTreeSettingsView : BaseView<ITaxTreeSettingsViewModel>, IModuleTreeSettingsView
    {
        public TaxTreeSettingsView(ITaxTreeSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        public void Save()
        {
            ViewModel.Save();
        }
    }
}
