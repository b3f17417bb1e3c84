/*
 * Code-behind for PribevioPfrRiskAnalysisReportingYearViewModel: base(viewModel) runs before
 * InitializeComponent builds the layout declared for this view.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class PribevioPfrRiskAnalysisReportingYearView : BaseView<PribevioPfrRiskAnalysisReportingYearViewModel>
    {
        public PribevioPfrRiskAnalysisReportingYearView(PribevioPfrRiskAnalysisReportingYearViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
