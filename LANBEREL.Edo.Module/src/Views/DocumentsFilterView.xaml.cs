/*
 * Hosts the documents filter: the injected view model goes to the base view before the markup is
 * loaded.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class DocumentsFilterView : BaseView<IDocumentsFilterViewModel>
    {
        public DocumentsFilterView(IDocumentsFilterViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
