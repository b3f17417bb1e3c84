/*
 * Code-behind for TaxRiskAnalysisReportViewModel: base(viewModel) runs first, then
 * InitializeComponent creates the declared controls.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class TaxRiskAnalysisReportView : BaseView<TaxRiskAnalysisReportViewModel>
    {
        public TaxRiskAnalysisReportView(TaxRiskAnalysisReportViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
