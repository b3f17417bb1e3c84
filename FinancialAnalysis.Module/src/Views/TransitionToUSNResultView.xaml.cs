/*
 * View over TransitionToUSNResultViewModel; base(viewModel) runs before InitializeComponent
 * creates the declared controls.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class TransitionToUSNResultView : BaseView<TransitionToUSNResultViewModel>
    {
        public TransitionToUSNResultView(TransitionToUSNResultViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
