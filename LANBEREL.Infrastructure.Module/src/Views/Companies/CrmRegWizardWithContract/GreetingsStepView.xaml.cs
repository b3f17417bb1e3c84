/*
 * Code-behind for the greetings step view: hands the injected GreetingsStepViewModel to BaseView,
 * then loads the XAML with InitializeComponent.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Interaction logic for GreetingsStepView.xaml
    /// </summary>
    public partial class GreetingsStepView : BaseView<GreetingsStepViewModel>
    {
        public GreetingsStepView(GreetingsStepViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
