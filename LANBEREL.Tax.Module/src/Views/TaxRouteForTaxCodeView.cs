/*
 * View that only passes its ITaxRouteForTaxCodeViewModel to BaseView and loads its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxRouteForTaxCodeViewModel.
    /// </summary>
    public partial class TaxRouteForTaxCodeView : BaseView<ITaxRouteForTaxCodeViewModel>
    {
        public TaxRouteForTaxCodeView(ITaxRouteForTaxCodeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
