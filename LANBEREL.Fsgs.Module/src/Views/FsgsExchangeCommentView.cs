/*
 * Binds an injected IFsgsExchangeCommentViewModel to this view through the BaseView constructor,
 * then loads the component with InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsExchangeCommentViewModel.
    /// </summary>
    public partial class FsgsExchangeCommentView : BaseView<IFsgsExchangeCommentViewModel>
    {
        public FsgsExchangeCommentView(IFsgsExchangeCommentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
