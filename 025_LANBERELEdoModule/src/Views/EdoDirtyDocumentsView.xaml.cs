using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class EdoDirtyDocumentsView : BaseView<IEdoDirtyDocumentsViewModel>
    {
        public EdoDirtyDocumentsView(IEdoDirtyDocumentsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
