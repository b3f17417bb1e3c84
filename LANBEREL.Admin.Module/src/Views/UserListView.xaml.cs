/*
 * View for the user list, constructed with its injected view model.
 */
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Admin.Module.Views {
	public partial class UserListView {
		public UserListView(IUserListViewModel viewModel) : base(viewModel)
		{
			InitializeComponent();
		}
	}
}
