/*
 * View over IWelcomViewModel; the base constructor receives it before InitializeComponent builds
 * the layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class WelcomView : BaseView<IWelcomViewModel>
    {
        public WelcomView(IWelcomViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
