/*
 * Code-behind for ResultPribevioPfrAnalysisStepViewModel: BaseView receives the view model before
 * InitializeComponent creates the declared controls.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class ResultPribevioPfrAnalysisStepView : BaseView<ResultPribevioPfrAnalysisStepViewModel>
    {
        public ResultPribevioPfrAnalysisStepView(ResultPribevioPfrAnalysisStepViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
