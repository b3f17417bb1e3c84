/*
 * View that only passes its ITaxTextDocumentViewModel to BaseView and loads its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxTextDocumentViewModel.
    /// </summary>
    public partial class TaxTextDocumentView : BaseView<ITaxTextDocumentViewModel>
    {
        public TaxTextDocumentView(ITaxTextDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
