/*
 * Code-behind of the main wizard window that passes the injected view model to the base view and
 * loads the XAML.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Interaction logic for MainCrmRegWizardView.xaml
    /// </summary>
    public partial class MainCrmRegWizardView : BaseView<IMainCrmRegWizardViewModel>, INotifyCanCloseView
    {
        public MainCrmRegWizardView(IMainCrmRegWizardViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model supplies the can-close notifications, so it decides when the wizard may
        /// close.
        /// </summary>
        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }
    }
}
