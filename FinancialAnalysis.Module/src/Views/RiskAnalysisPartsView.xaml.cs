/*
 * Code-behind for RiskAnalysisPartsViewModel: base(viewModel) runs first, then InitializeComponent
 * builds the layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class RiskAnalysisPartsView : BaseView<RiskAnalysisPartsViewModel>
    {
        public RiskAnalysisPartsView(RiskAnalysisPartsViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
