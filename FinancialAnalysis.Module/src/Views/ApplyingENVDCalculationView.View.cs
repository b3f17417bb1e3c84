/*
 * Code-behind for ApplyingENVDCalculationViewModel: the view model goes to BaseView first, then
 * InitializeComponent builds the layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class ApplyingENVDCalculationView : BaseView<ApplyingENVDCalculationViewModel>
    {
        public ApplyingENVDCalculationView(ApplyingENVDCalculationViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
