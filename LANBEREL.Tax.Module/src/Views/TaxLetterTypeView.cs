/*
 * Shows an ITaxLetterTypeViewModel: the constructor passes it to BaseView, then builds the view's
 * markup through InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxLetterTypeViewModel.
    /// </summary>
    public partial class TaxLetterTypeView : BaseView<ITaxLetterTypeViewModel>
    {
        public TaxLetterTypeView(ITaxLetterTypeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
