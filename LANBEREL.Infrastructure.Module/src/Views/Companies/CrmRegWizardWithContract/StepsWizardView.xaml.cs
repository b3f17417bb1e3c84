/*
 * Code-behind for the steps wizard: it takes the wizard view model by interface, hands it to
 * BaseView and loads the markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Interaction logic for StepsWizardView.xaml
    /// </summary>
    public partial class StepsWizardView : BaseView<IStepsWizardViewModel>
    {
        public StepsWizardView(IStepsWizardViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
