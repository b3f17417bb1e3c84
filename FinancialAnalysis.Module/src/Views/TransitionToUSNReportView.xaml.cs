/*
 * Code-behind for TransitionToUSNReportViewModel: the view model is handed to BaseView, then
 * InitializeComponent builds the layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class TransitionToUSNReportView : BaseView<TransitionToUSNReportViewModel>
    {
        public TransitionToUSNReportView(TransitionToUSNReportViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
