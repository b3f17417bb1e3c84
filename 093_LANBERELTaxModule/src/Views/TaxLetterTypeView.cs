using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxLetterTypeViewModel.
    /// </summary>
    public class TaxLetterTypeView : BaseView<ITaxLetterTypeViewModel>
    {
        public TaxLetterTypeView(ITaxLetterTypeViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
