/*
 * Code-behind for joining the reglament; it shares the join view model type and loads its markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class ReglamentJoinView : BaseView<IJoinReglamentViewModel>
    {
        public ReglamentJoinView(IJoinReglamentViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
