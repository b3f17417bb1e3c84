/*
 * Drives the user list screen: it loads all users, optionally filtered by part of the display
 * name, each with the titles of its companies, and offers commands to add a user by Windows login,
 * open a user's settings and copy rights. Settings and copy-rights views open in a freshly created
 * host dialog whose region is then navigated. Adding checks Active Directory, looks for an
 * existing user with the login's security identifier, and saves a new one only if none matches.
 * The list is reloaded on construction, on filter apply or clear, after an add, and through the
 * callback given to the settings view.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Admin.DAL;
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Admin.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Specifications;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;
using ICompany = LANBEREL.Admin.DAL.Entities.ICompany;
using IUser = LANBEREL.Admin.DAL.Entities.IUser;

namespace LANBEREL.Admin.Module.Views {
	class UserListViewModel: BaseFilterViewModel, IUserListViewModel {
		private readonly IRegionManager _regionManager;
		private readonly IHostContentFactory _hostFactory;
		private readonly IEventAggregator _eventAggregator;
		private readonly IAdminUoWService _uowService;
		private readonly IAdminDalFacade _dalFacade;
		private readonly IWindowsIdentifyService _windowsIdentifyService;
		private readonly IApplicationSettingsService _settingsService;

		private readonly IUserManager _userManager;
		private readonly IDispatcherService _dispatcherService;

		public ObservableCollection<IUserAdapter> Users { get; } = new ObservableCollection<IUserAdapter>();
		public UserDialogRequest AddRequest { get; } = new UserDialogRequest();
		public CanCloseUserDialogRequestt DialogRequest { get; } = new CanCloseUserDialogRequestt();
		public UserDialogRequest ErrorDialog { get; } = new UserDialogRequest();
		public UserDialogRequest InfoDialog { get; } = new UserDialogRequest();

		public UserListViewModel(IRegionManager regionManager, IHostContentFactory hostFactory, IEventAggregator eventAggregator, IAdminUoWService uowService, 
			IAdminDalFacade dalFacade, IWindowsIdentifyService windowsIdentifyService,
			IApplicationSettingsService settingsService, IUserManager userManager, IDispatcherService dispatcherService)
		{
			_regionManager = regionManager;
			_hostFactory = hostFactory;
			_eventAggregator = eventAggregator;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_windowsIdentifyService = windowsIdentifyService;
			_settingsService = settingsService;
			_userManager = userManager;
			_dispatcherService = dispatcherService;

			ConfigureCommands();
			FillUsers();
		}

		public string FilterFIO
		{
			get;
			set;
		}

		protected override bool IsFoldAfterAccept()
		{
			return false;
		}

		protected override void OnApplyFilter()
		{
			FillUsers();
		}

		protected override void OnClearFilter()
		{
			// Clearing resets the name filter so the reload returns every user.
			FilterFIO = string.Empty;
			FillUsers();
		}

		private void ConfigureCommands()
		{
			Commands["CopyRightsCommand"] = new DelegateCommand(CopyRightsHandler);
			Commands["AddCommand"] = new DelegateCommand(AddHandler);
			Commands["OpenUserSettingsCommand"] = new DelegateCommand<IUserAdapter>(OpenUserSettingsHandler);
		}

		private void OpenUserSettingsHandler(IUserAdapter userAdapter)
		{
			// Each dialog gets a new host; it is raised first, then navigation targets that host's
			// own region name.
			BaseCanCloseContent content = _hostFactory.CreateHost();
			DialogRequest.Raise(content);
			_regionManager.NavigateView<UserSettingsView>(content.RegionName);
			// The settings view model, fetched from the region just navigated, gets FillUsers as a
			// callback to refresh this list.
			_regionManager.GetViewModel<IUserSettingsViewModel>(content.RegionName).Setup(userAdapter.Identifier, FillUsers);
		}

		private void CopyRightsHandler()
		{
			BaseCanCloseContent content = _hostFactory.CreateHost();
			DialogRequest.Raise(content);
			_regionManager.NavigateView<CopyRightsView>(content.RegionName);
		}

		private void AddHandler()
		{
			// Declared before assignment so the lambda can call itself: every error dialog's Close
			// reopens the prompt prefilled with the login just typed.
			Action<string> showAddAction = null;

			showAddAction = userName =>
			{
				AddRequest.Raise(userName,
					CommandInfo.GetInfo<string>("utility:OKCommand", text =>
					{
						// If AD is unreachable, the login is unknown there, or a user with that
						// SID already exists, an error is shown instead of saving.
						if(_windowsIdentifyService.IsActiveDirectoryAvailable())
						{
							WindowsUserInfo windowsUser = _windowsIdentifyService.GetUserInfoByLogin(text);
                        
							if(windowsUser != null)
							{
								IUser user;
								using(_uowService.GetReadonlyScope())
								{
									// Matching is by security identifier, inside a read-only scope
									// that ends before any write.
									user = _dalFacade.Repositories.UserRepository.Query(new GetAllSpecification<IUser>()).
										FirstOrDefault(u => u.SecurityIdentifier == windowsUser.SecurityIdentifier);
								}

								if(user == null)
								{
									// A new user gets the SID and the negated OBMENO setting, and
									// is saved in a read-write scope that is committed explicitly.
									user = _dalFacade.Repositories.UserRepository.CreateNew().Configure(windowsUser.SecurityIdentifier,
										!_settingsService.GetSetting<bool>("OBMENO")).Done();
									using(IUnitOfWorkScope scope = _uowService.GetReadWriteScope(false))
									{
										_dalFacade.Repositories.UserRepository.Save(user);
										scope.Commit();
									}

									// Refreshes the saved user from AD by its identifier before
									// reloading the list.
									_userManager.UpdateInfoFromAD(user.Identifier);

									FillUsers();

									InfoDialog.Raise("Пользователь добавлен");
								}
								else
								{
									ErrorDialog.Raise(
										"Пользователь с данным логином  уже присутствует в справочнике пользователей",
										CommandInfo.GetInfo("utility:CloseCommand", () =>
										{
											showAddAction(text);
										}));
								}
							}
							else
							{
								ErrorDialog.Raise("Пользователь с данным логином не существует",
									CommandInfo.GetInfo("utility:CloseCommand", () =>
									{
										showAddAction(text);
									}));
							}
						}
						else
						{
							ErrorDialog.Raise("Службы Active Directory недоступны",
								CommandInfo.GetInfo("utility:CloseCommand", () =>
								{
									showAddAction(text);
								}));
						}
					}));
			};

			// The first prompt opens with an empty login.
			showAddAction(string.Empty);
		}

		private void FillUsers()
		{
			RunBusy(() =>
			{
				IEnumerable<IUser> users;
				IEnumerable<ICompany> companies;
				using(_uowService.GetReadonlyScope())
				{
					users =
						_dalFacade.Repositories.UserRepository.Query(new GetAllSpecification<IUser>())
							.Where(u => string.IsNullOrEmpty(this.FilterFIO) || u.DisplayName.ToLower().Contains(this.FilterFIO.ToLower()))
							.ToArray();

					companies = _dalFacade.Repositories.CompanyRepository.Query(new GetAllSpecification<ICompany>()).ToArray();

					// Users feeds the UI, so it is rebuilt on the UI thread from the arrays
					// already read rather than by re-running the queries.
					_dispatcherService.ExecuteInUIThread(() =>
					{
						Users.Clear();
						// A company is listed for a user who is among its Users, and for every
						// user when it has none. Example: company A with no users and B with user
						// X give X the text "A, B" and anyone else "A".
						Users.AddRange(
							users.Select(
								u =>
									new UserAdapter(u,
										string.Join(", ",
											companies.Where(
												c => !c.Users.Any() || c.Users.Any(cu => cu.User.Identifier == u.Identifier)).Select(c => c.TitleWithComment).ToArray()))).ToArray());
					});
				}
			});
		}
	}
}
