/*
 * Hosts an ITaxIncludeDocumentViewModel through BaseView and builds the markup with
 * InitializeComponent; the view model does all the work.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of ITaxIncludeDocumentViewModel.
    /// </summary>
    public partial class TaxIncludeDocumentView : BaseView<ITaxIncludeDocumentViewModel>
    {
        public TaxIncludeDocumentView(ITaxIncludeDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
