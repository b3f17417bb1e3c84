/*
 * Code-behind for the section dialog: it hands the injected view model to BaseView and loads the
 * XAML layout.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public partial class TaxAddDocumentView : BaseView<ITaxAddDocumentViewModel>
    {
        public TaxAddDocumentView(ITaxAddDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
