/*
 * Code-behind of a XAML dialog. The base constructor takes the view model before
 * InitializeComponent runs, and GetCanCloseChanged hands out ViewModel, so closing is decided by
 * the view model's can-close notifications.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for UpdateCspLissiDialogView.xaml
    /// </summary>
    public partial class UpdateCspLissiDialogView : BaseView<IUpdateCspLissiDialogViewModel>, INotifyCanCloseView
    {
        public UpdateCspLissiDialogView(IUpdateCspLissiDialogViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }
    }
}
