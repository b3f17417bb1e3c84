/*
 * Binds an injected IFsgsNotificationViewModel to this view through the BaseView constructor, then
 * loads the component with InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsNotificationViewModel.
    /// </summary>
    public partial class FsgsNotificationView : BaseView<IFsgsNotificationViewModel>
    {
        public FsgsNotificationView(IFsgsNotificationViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
