using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxTextDocumentViewModel.
    /// </summary>
    public class TaxTextDocumentView : BaseView<ITaxTextDocumentViewModel>
    {
        public TaxTextDocumentView(ITaxTextDocumentViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
