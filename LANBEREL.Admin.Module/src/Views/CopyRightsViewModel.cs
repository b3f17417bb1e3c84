/*
 * Copies one user's company memberships to another user. The constructor loads all users once,
 * ordered by display name, into both the source and target lists under a read-only scope, then
 * registers the commands. The confirm command is enabled only when both users are chosen.
 * Confirming adds the target to each company that has the source but not the target, with the
 * source's read-only flag, commits once, shows an info message, publishes CompanyUsersChangedEvent
 * and closes.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Admin.DAL;
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Admin.DAL.Facade;
using LANBEREL.Admin.Module.Events;
using LANBEREL.Repository.DAL.Specifications;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Admin.Module.Views
{
	/// <summary>
	/// Логика взаимодействия для CopyRightsView.
	/// </summary>
    internal sealed class CopyRightsViewModel : WithCommandsViewModel, ICopyRightsViewModel
    {
        #region Private Fields

        private readonly IAdminUoWService _uowService;
        private readonly IAdminDalFacade _dalFacade;
		private readonly IEventAggregator _eventAggregator;
		#endregion
		#region Constructor
		public CopyRightsViewModel(IAdminUoWService uowService, IAdminDalFacade dalFacade, IEventAggregator eventAggregator)
		{
			_uowService = uowService;
			_dalFacade = dalFacade;
			_eventAggregator = eventAggregator;

			SetupViewModel();
		}
		#endregion

		#region Public Properties

		public ObservableCollection<IUser> FromUsers
        {
            get;
        } = new ObservableCollection<IUser>();

		public ObservableCollection<IUser> ToUsers
		{
			get;
		} = new ObservableCollection<IUser>();

		public UserDialogRequest InfoDialog
        {
			get;
        } = new UserDialogRequest();

		#endregion

		#region ICopyRightsViewModel implementation

		public bool CanCloseDialog
		{
			get; private set;
		}

		public IUser FromUser
		{
			get; set;
		}

		public IUser ToUser
		{
			get; set;
		}

		#endregion

		private void SetupViewModel()
		{
			using (_uowService.GetReadonlyScope())
			{
				FromUsers.AddRange(_dalFacade.Repositories.UserRepository
					.Query(new GetAllSpecification<IUser>())
					.OrderBy(u => u.DisplayName));
				// Both lists are filled from the same query result, so they hold the same user
				// objects.
				ToUsers.AddRange(FromUsers);
			}

			Commands["ConfirmCommand"] = new AutoCanExecuteCommandWrapper(
				new DelegateCommand(ConfirmHandler, () => FromUser != null && ToUser != null));
			Commands["CancelCommand"] = new DelegateCommand(Close);
		}

		private void ConfirmHandler()
		{
			using (var scope = _uowService.GetReadWriteScope(false))
			{
				// копирование прав
				foreach (var company in  _dalFacade.Repositories.CompanyRepository.Query(new GetAllSpecification<ICompany>())
					.Where(c => c.Users.Any(u => u.User.Identifier == FromUser.Identifier)).ToArray())
				{
					// Companies that already contain the target are skipped, so the target keeps
					// its own read-only flag there and running the copy twice changes nothing.
					// Choosing the same user on both sides therefore adds nothing. Department
					// availability is not copied; only membership and the read-only flag are.
					if (!company.Users.Any(u => u.User.Identifier == ToUser.Identifier))
					{
						company.AddUser(ToUser, company.Users.First(u => u.User.Identifier == FromUser.Identifier).IsReadOnly);

						// Each changed company is saved inside the loop, but all of them are
						// committed together after the loop.
						_dalFacade.Repositories.CompanyRepository.Save(company);
					}
				}

				scope.Commit();
			}

			InfoDialog.Raise("Права скопированы");
			_eventAggregator.GetEvent<CompanyUsersChangedEvent>().Publish(new CompanyUsersChangedEvent());
			Close();
		}

		private void Close()
		{
			// CanCloseDialog is an auto-property without notification, so the change is raised by
			// hand here.
			CanCloseDialog = true;
			RaisePropertyChanged(() => CanCloseDialog);
		}
	}
}
