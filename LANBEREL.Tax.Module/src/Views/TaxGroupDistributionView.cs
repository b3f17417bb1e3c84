/*
 * Shows an ITaxGroupDistributionViewModel: the constructor passes the view model to BaseView, then
 * builds the view's markup through InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxGroupDistributionViewModel.
    /// </summary>
    public partial class TaxGroupDistributionView : BaseView<ITaxGroupDistributionViewModel>
    {
        public TaxGroupDistributionView(ITaxGroupDistributionViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
