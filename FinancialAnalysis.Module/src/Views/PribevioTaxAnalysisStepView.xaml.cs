/*
 * View over PribevioTaxAnalysisStepViewModel; the view model goes to BaseView first, then
 * InitializeComponent builds the layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class PribevioTaxAnalysisStepView : BaseView<PribevioTaxAnalysisStepViewModel>
    {
        public PribevioTaxAnalysisStepView(PribevioTaxAnalysisStepViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
