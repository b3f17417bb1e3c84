/*
 * View over PfrTaxAnalysisStepViewModel; the view model goes to BaseView before
 * InitializeComponent loads the layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class PfrTaxAnalysisStepView : BaseView<PfrTaxAnalysisStepViewModel>
    {
        public PfrTaxAnalysisStepView(PfrTaxAnalysisStepViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
