/*
 * Code-behind that passes the injected view model to the base view and loads the XAML markup.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for ChoosePackageContentView.xaml
    /// </summary>
    public partial class ChoosePackageContentView : BaseView<IChoosePackageContentViewModel>, INotifyCanCloseView
    {
        public ChoosePackageContentView(IChoosePackageContentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model itself supplies the can-close notifications, so it decides when the
        /// dialog may close.
        /// </summary>
        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }
    }
}
