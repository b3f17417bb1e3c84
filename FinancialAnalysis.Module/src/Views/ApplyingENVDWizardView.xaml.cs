/*
 * Code-behind for ApplyingENVDWizardViewModel: base(viewModel) runs first, then
 * InitializeComponent loads the layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class ApplyingENVDWizardView : BaseView<ApplyingENVDWizardViewModel>
    {
        public ApplyingENVDWizardView(ApplyingENVDWizardViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
