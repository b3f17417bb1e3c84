/*
 * Code-behind for the certificate re-release dialog: it passes its view model to BaseView, loads
 * the XAML and returns that view model as the source that tells the host when the dialog may
 * close.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for RereleaseCertDialogView.xaml
    /// </summary>
    public partial class RereleaseCertDialogView : BaseView<IRereleaseCertDialogViewModel>, INotifyCanCloseView
    {
        public RereleaseCertDialogView(IRereleaseCertDialogViewModel viewModel)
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
