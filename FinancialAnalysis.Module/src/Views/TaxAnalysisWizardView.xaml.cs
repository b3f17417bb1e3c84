/*
 * Code-behind for ITaxAnalysisWizardViewModel: BaseView gets the view model first, then
 * InitializeComponent builds the layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class TaxAnalysisWizardView : BaseView<ITaxAnalysisWizardViewModel>
    {
        public TaxAnalysisWizardView(ITaxAnalysisWizardViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
