/*
 * Builds the view from an injected IErrorNotificationViewModel, handing it to BaseView before
 * InitializeComponent loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    public partial class ErrorNotificationView : BaseView<IErrorNotificationViewModel>
    {
        public ErrorNotificationView(IErrorNotificationViewModel viewModel) : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
