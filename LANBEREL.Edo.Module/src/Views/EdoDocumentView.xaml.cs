/*
 * Code-behind for the document view; it hands the view model to the base view, then loads the
 * markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoDocumentView : BaseView<IEdoDocumentViewModel>
    {
        public EdoDocumentView(IEdoDocumentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
