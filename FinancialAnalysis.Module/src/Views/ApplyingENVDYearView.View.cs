/*
 * View over ApplyingENVDYearViewModel; BaseView gets the view model before InitializeComponent
 * builds the declared layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class ApplyingENVDYearView : BaseView<ApplyingENVDYearViewModel>
    {
        public ApplyingENVDYearView(ApplyingENVDYearViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
