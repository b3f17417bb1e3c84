/*
 * Binds an injected IFsgsErrorNotificationViewModel to this view by passing it to the BaseView
 * constructor before InitializeComponent loads the component.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Представление для IFsgsErrorNotificationViewModel.
    /// </summary>
    public partial class FsgsErrorNotificationView : BaseView<IFsgsErrorNotificationViewModel>
    {
        public FsgsErrorNotificationView(IFsgsErrorNotificationViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
