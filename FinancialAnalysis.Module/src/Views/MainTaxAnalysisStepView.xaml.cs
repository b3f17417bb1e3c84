/*
 * View over IMainTaxAnalysisStepViewModel; base(viewModel) runs before InitializeComponent creates
 * the declared controls.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class MainTaxAnalysisStepView : BaseView<IMainTaxAnalysisStepViewModel>
    {
        public MainTaxAnalysisStepView(IMainTaxAnalysisStepViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
