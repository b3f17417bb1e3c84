/*
 * Code-behind for PribevioPfrRiskAnalysisDocumentListViewModel: the base constructor receives the
 * view model, and only then does InitializeComponent build the layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class PribevioPfrRiskAnalysisDocumentListView : BaseView<PribevioPfrRiskAnalysisDocumentListViewModel>
    {
        public PribevioPfrRiskAnalysisDocumentListView(PribevioPfrRiskAnalysisDocumentListViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
