/*
 * View over ApplyingENVDReportViewModel; the base constructor receives the view model before
 * InitializeComponent creates the layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class ApplyingENVDReportView : BaseView<ApplyingENVDReportViewModel>
    {
        public ApplyingENVDReportView(ApplyingENVDReportViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
