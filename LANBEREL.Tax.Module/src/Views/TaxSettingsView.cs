/*
 * View that only passes its ITaxSettingsViewModel to BaseView and loads its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxSettingsViewModel.
    /// </summary>
    public partial class TaxSettingsView : BaseView<ITaxSettingsViewModel>
    {
        public TaxSettingsView(ITaxSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
