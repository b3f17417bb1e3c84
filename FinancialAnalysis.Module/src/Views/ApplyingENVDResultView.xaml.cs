/*
 * View over ApplyingENVDResultViewModel; the view model reaches BaseView first, then
 * InitializeComponent builds the declared controls.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class ApplyingENVDResultView : BaseView<ApplyingENVDResultViewModel>
    {
        public ApplyingENVDResultView(ApplyingENVDResultViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
