/*
 * Binds an injected IFsgsProtocolViewModel to this view through the BaseView constructor, then
 * loads the component with InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsProtocolViewModel.
    /// </summary>
    public partial class FsgsProtocolView : BaseView<IFsgsProtocolViewModel>
    {
        public FsgsProtocolView(IFsgsProtocolViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
