/*
 * Code-behind for the navigation tree view: it passes the injected view model to BaseView and
 * loads the XAML markup.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for NavigationTreeView.xaml
    /// </summary>
    public partial class NavigationTreeView : BaseView<INavigationTreeViewModel>
    {
        public NavigationTreeView(INavigationTreeViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }
    }
}
