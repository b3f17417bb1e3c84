/*
 * Code-behind for PribevioPfrRiskAnalysisParametersViewModel: the view model is handed to BaseView
 * first, then InitializeComponent creates the declared controls.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class PribevioPfrRiskAnalysisParametersView : BaseView<PribevioPfrRiskAnalysisParametersViewModel>
    {
        public PribevioPfrRiskAnalysisParametersView(PribevioPfrRiskAnalysisParametersViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
