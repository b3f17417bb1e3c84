/*
 * Shows an ITaxCompanyMailSettingsViewModel: the constructor hands the view model to BaseView,
 * then builds the view's markup through InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxCompanyMailSettingsViewModel.
    /// </summary>
    public partial class TaxCompanyMailSettingsView : BaseView<ITaxCompanyMailSettingsViewModel>
    {
        public TaxCompanyMailSettingsView(ITaxCompanyMailSettingsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
