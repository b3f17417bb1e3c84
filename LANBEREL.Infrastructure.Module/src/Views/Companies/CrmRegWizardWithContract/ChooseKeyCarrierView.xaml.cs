/*
 * Code-behind that takes the concrete view model type rather than an interface, passes it to the
 * base view and loads the XAML.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Interaction logic for ChooseKeyCarrierView.xaml
    /// </summary>
    public partial class ChooseKeyCarrierView : BaseView<ChooseKeyCarrierViewModel>, INotifyCanCloseView
    {
        public ChooseKeyCarrierView(ChooseKeyCarrierViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model supplies the can-close notifications, so it decides when this view may
        /// close.
        /// </summary>
        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }
    }
}
