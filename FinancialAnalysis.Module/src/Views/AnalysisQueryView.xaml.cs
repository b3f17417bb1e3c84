/*
 * Code-behind for IAnalysisQueryViewModel: base(viewModel) runs before InitializeComponent builds
 * the declared layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class AnalysisQueryView : BaseView<IAnalysisQueryViewModel>
    {
        public AnalysisQueryView(IAnalysisQueryViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
