/*
 * Binds an injected IFsgsLetterParamsViewModel to this view through the BaseView constructor, then
 * loads the component with InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsLetterParamsViewModel.
    /// </summary>
    public partial class FsgsLetterParamsView : BaseView<IFsgsLetterParamsViewModel>
    {
        public FsgsLetterParamsView(IFsgsLetterParamsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
