/*
 * Code-behind of a XAML view. The constructor passes the view model to BaseView and then loads the
 * markup. GetCanCloseChanged lets callers watch ViewModel for whether the view may close.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for UpdateCertMessageView.xaml
    /// </summary>
    public partial class UpdateCertMessageView : BaseView<IUpdateCertMessageViewModel>, INotifyCanCloseView
    {
        public UpdateCertMessageView(IUpdateCertMessageViewModel viewModel)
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
