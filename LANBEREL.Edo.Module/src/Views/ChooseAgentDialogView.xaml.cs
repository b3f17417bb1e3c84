/*
 * Code-behind of the agent choice dialog: it passes the view model to BaseView, then loads the
 * XAML.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class ChooseAgentDialogView : BaseView<IChooseAgentDialogModel>
    {
        public ChooseAgentDialogView(IChooseAgentDialogModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
