/*
 * Code-behind that passes the injected view model to the base view and loads the XAML markup.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Interaction logic for ChooseCspView.xaml
    /// </summary>
    public partial class ChooseCspView : BaseView<IChooseCspViewModel>, INotifyCanCloseView
    {
        public ChooseCspView(IChooseCspViewModel viewModel)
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
