/*
 * Code-behind for TransitionToUSNWizardViewModel: BaseView gets the view model first, then
 * InitializeComponent loads the declared layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class TransitionToUSNWizardView : BaseView<TransitionToUSNWizardViewModel>
    {
        public TransitionToUSNWizardView(TransitionToUSNWizardViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
