/*
 * Code-behind for the print step: it passes the given PrintStepViewModel to BaseView and loads the
 * markup, with no logic of its own.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views.Companies.CrmRegWizardWithContract
{
    /// <summary>
    /// Interaction logic for PrintStepView.xaml
    /// </summary>
    public partial class PrintStepView : BaseView<PrintStepViewModel>
    {
        public PrintStepView(PrintStepViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
