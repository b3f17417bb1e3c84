/*
 * Code-behind for the wizard steps view: passes the injected StepsViewModel to BaseView, then
 * loads its XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Interaction logic for StepsView.xaml
    /// </summary>
    public partial class StepsView : BaseView<StepsViewModel>
    {
        public StepsView(StepsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
