/*
 * Navigation tree code-behind; the view model goes to the base view before the markup loads.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Edo.Module.Views
{
    public partial class NavigationTreeView : BaseView<INavigationTreeViewModel>
    {
        public NavigationTreeView(INavigationTreeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
