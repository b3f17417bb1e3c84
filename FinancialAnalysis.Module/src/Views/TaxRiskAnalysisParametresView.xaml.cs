/*
 * View over TaxRiskAnalysisParametresViewModel; the view model goes to the base constructor before
 * InitializeComponent builds the layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class TaxRiskAnalysisParametresView : BaseView<TaxRiskAnalysisParametresViewModel>
    {
        public TaxRiskAnalysisParametresView(TaxRiskAnalysisParametresViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
