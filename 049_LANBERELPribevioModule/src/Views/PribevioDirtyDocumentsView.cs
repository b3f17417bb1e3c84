using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Представление для IPribevioDirtyDocumentsViewModel.
    /// </summary>
    public partial class PribevioDirtyDocumentsView : BaseView<IPribevioDirtyDocumentsViewModel>
    {
        public PribevioDirtyDocumentsView(IPribevioDirtyDocumentsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
