/*
 * Backs a XAML dialog. The view model goes to BaseView before InitializeComponent builds the
 * markup, and GetCanCloseChanged returns ViewModel, so callers learn from the view model, not the
 * view, when closing is allowed.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for UpdateCryptoProDialogView.xaml
    /// </summary>
    public partial class UpdateCryptoProDialogView : BaseView<IUpdateCryptoProDialogViewModel>, INotifyCanCloseView
    {
        public UpdateCryptoProDialogView(IUpdateCryptoProDialogViewModel viewModel)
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
