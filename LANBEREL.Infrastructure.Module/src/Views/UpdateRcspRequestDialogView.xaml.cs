/*
 * Code-behind of a XAML request dialog. The view model is passed to BaseView ahead of
 * InitializeComponent, and GetCanCloseChanged returns ViewModel as the object that reports whether
 * the dialog may close.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for UpdateRcspRequestDialogView.xaml
    /// </summary>
    public partial class UpdateRcspRequestDialogView : BaseView<IUpdateRcspRequestDialogViewModel>, INotifyCanCloseView
    {
        public UpdateRcspRequestDialogView(IUpdateRcspRequestDialogViewModel viewModel)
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
