/*
 * Code-behind of the users list view. It hands the view model to BaseView, loads the XAML, and
 * offers ViewModel through GetCanCloseChanged as the source of can-close notices.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Interaction logic for UsersListView.xaml
    /// </summary>
    public partial class UsersListView : BaseView<IUsersListViewModel>, INotifyCanCloseView
    {
        public UsersListView(IUsersListViewModel viewModel)
            : base(viewModel)
        {
            InitializeComponent();
        }

        public INotifyCanCloseChanged GetCanCloseChanged()
        {
            return ViewModel;
        }
    }
}
