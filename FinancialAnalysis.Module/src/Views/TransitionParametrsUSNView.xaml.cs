/*
 * View over TransitionParametrsUSNViewModel; BaseView receives the view model before
 * InitializeComponent loads the declared layout.
 */
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public partial class TransitionParametrsUSNView : BaseView<TransitionParametrsUSNViewModel>
    {
        public TransitionParametrsUSNView(TransitionParametrsUSNViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
