/*
 * Code-behind for a PIN code view: it passes the view model to BaseView, loads the XAML, and
 * returns that same view model as the can-close notifier when asked.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Interaction logic for PinCodeView.xaml
    /// </summary>
    public partial class PinCodeView : BaseView<IPinCodeViewModel>, INotifyCanCloseView
    {
        public PinCodeView(IPinCodeViewModel viewModel)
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
