/*
 * Shows an ITaxLetterParamsViewModel: the constructor passes it to BaseView, then builds the
 * view's markup through InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxLetterParamsViewModel.
    /// </summary>
    public partial class TaxLetterParamsView : BaseView<ITaxLetterParamsViewModel>
    {
        public TaxLetterParamsView(ITaxLetterParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
