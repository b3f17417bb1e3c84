/*
 * Code-behind for the setup step, which binds the given SetupStepViewModel through BaseView and
 * loads the XAML; it holds no logic.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Interaction logic for SetupStepView.xaml
    /// </summary>
    public partial class SetupStepView : BaseView<SetupStepViewModel>
    {
        public SetupStepView(SetupStepViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
