/*
 * View that only passes its ITaxUpdateSonoViewModel to BaseView and loads its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxUpdateSonoViewModel.
    /// </summary>
    public partial class TaxUpdateSonoView : BaseView<ITaxUpdateSonoViewModel>
    {
        public TaxUpdateSonoView(ITaxUpdateSonoViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
