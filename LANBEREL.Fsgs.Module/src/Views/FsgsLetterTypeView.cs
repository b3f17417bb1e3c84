/*
 * Binds an injected IFsgsLetterTypeViewModel to this view through the BaseView constructor, then
 * loads the component with InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsLetterTypeViewModel.
    /// </summary>
    public partial class FsgsLetterTypeView : BaseView<IFsgsLetterTypeViewModel>
    {
        public FsgsLetterTypeView(IFsgsLetterTypeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
