using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Представление результатов проверки документа, встраиваемое в панель.
    /// </summary>
    public partial class FsrarDocumentCheckView : BaseView<IFsrarDocumentCheckViewModel>
    {
        public FsrarDocumentCheckView(IFsrarDocumentCheckViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
