/*
 * View that only passes its ITaxSignerOptionsViewModel to BaseView and loads its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxSignerOptionsViewModel.
    /// </summary>
    public partial class TaxSignerOptionsView : BaseView<ITaxSignerOptionsViewModel>
    {
        public TaxSignerOptionsView(ITaxSignerOptionsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
