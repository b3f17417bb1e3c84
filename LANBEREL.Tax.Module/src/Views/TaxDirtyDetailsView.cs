/*
 * Binds an ITaxDirtyDetailsViewModel through BaseView and builds the markup with
 * InitializeComponent; all behaviour lives in the view model.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxDirtyDetailsViewModel.
    /// </summary>
    public partial class TaxDirtyDetailsView : BaseView<ITaxDirtyDetailsViewModel>
    {
        public TaxDirtyDetailsView(ITaxDirtyDetailsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
