/*
 * Code-behind for the documents-list filter view: it hands its view model to the base view and
 * loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    public partial class DocumentsListFilterView : BaseView<ITaxDocumentsListFilterViewModel>
    {
        public DocumentsListFilterView(ITaxDocumentsListFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
