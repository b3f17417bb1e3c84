/*
 * View over ResultTaxAnalysisStepViewModel; the base constructor gets the view model, then
 * InitializeComponent loads the declared layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class ResultTaxAnalysisStepView : BaseView<ResultTaxAnalysisStepViewModel>
    {
        public ResultTaxAnalysisStepView(ResultTaxAnalysisStepViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
