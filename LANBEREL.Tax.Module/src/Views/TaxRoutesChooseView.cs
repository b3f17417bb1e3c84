/*
 * View that only passes its ITaxRoutesChooseViewModel to BaseView and loads its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxRoutesChooseViewModel.
    /// </summary>
    public partial class TaxRoutesChooseView : BaseView<ITaxRoutesChooseViewModel>
    {
        public TaxRoutesChooseView(ITaxRoutesChooseViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
