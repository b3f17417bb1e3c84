/*
 * Code-behind of a view that takes its IDocumentsExpressImportViewModel in the constructor, passes
 * it to BaseView and then builds its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Plain view of IDocumentsExpressImportViewModel.
    /// </summary>
    public partial class DocumentsExpressImportView : BaseView<IDocumentsExpressImportViewModel>
    {
        public DocumentsExpressImportView(IDocumentsExpressImportViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
