/*
 * Code-behind for ApplyingParametrsENVDViewModel: the view model is passed to BaseView, after
 * which InitializeComponent builds the layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class ApplyingParametrsENVDView : BaseView<ApplyingParametrsENVDViewModel>
    {
        public ApplyingParametrsENVDView(ApplyingParametrsENVDViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
