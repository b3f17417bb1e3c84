/*
 * Code-behind of a XAML request dialog. BaseView receives the view model first, and
 * InitializeComponent then loads the XAML. GetCanCloseChanged exposes ViewModel as the
 * INotifyCanCloseChanged that signals when the dialog may be closed.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for UpdateCryptoProRequestDialogView.xaml
    /// </summary>
    public partial class UpdateCryptoProRequestDialogView : BaseView<IUpdateCryptoProRequestDialogViewModel>, INotifyCanCloseView
    {
        public UpdateCryptoProRequestDialogView(IUpdateCryptoProRequestDialogViewModel viewModel)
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
