/*
 * Edits which users belong to the selected company, and each user's read-only flag and
 * per-department access, by working on an in-memory list. Nothing is written to the company until
 * Apply. Selecting a company through CompanySelectedEvent loads its users into UserInfos on a
 * background task. AddUser turns a typed account name into a Windows security identifier, reuses
 * or creates the matching user record, and appends an entry with every department enabled.
 * DeleteUser only drops an entry from the list. Apply reconciles the reloaded company against the
 * list in one unit-of-work scope, publishes CompanyUsersChangedEvent and sets CanCloseDialog;
 * validation messages reach bindings through IDataErrorInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Admin.DAL;
using LANBEREL.Admin.DAL.Entities;
using LANBEREL.Admin.DAL.Facade;
using LANBEREL.Admin.Module.Events;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.DAL.Specifications;
using LANBEREL.Utility.MVVM;
using LANBEREL.Admin.DAL.Constants;

namespace LANBEREL.Admin.Module.Views
{
	public class AddUserDialogViewModel : WithCommandsViewModel, IAddUserDialogViewModel, IDataErrorInfo
	{
        #region [ Поля ]
		# region [ Инфраструктура ]
		private IEventAggregator _eventAggregator;

		private IAdminUoWService _uowService;
		private IAdminDalFacade _dalFacade;
		private readonly IUserManager _userManager;
		private readonly IApplicationSettingsService _settingsService;
		private IViewModelErrorsInfo _errorsInfo;
		#endregion
		private bool _canClose;
		private string _userName;
		/// <summary>
		/// Working copy of the dialog's users. The UserInfos setter replaces it as a whole rather
		/// than mutating it, so each change raises a single UserInfos notification.
		/// </summary>
		private List<IUserInfoAdapter> _userInfos;
        private bool _isBusy;
		private bool _IsNewUserReadOnly;
		/// <summary>
		/// Set by the company selection handler; Apply replaces it with a freshly reloaded instance
		/// before reconciling.
		/// </summary>
		private ICompany _currentCompany;
        #endregion
        #region [ Конструктор ]
        public AddUserDialogViewModel(IEventAggregator eventAggregator,
				IAdminUoWService uowService,
			IAdminDalFacade dalFacade,
			IViewModelErrorsInfo errorsInfo,
			IUserManager userManager,
			IApplicationSettingsService settingsService)
		{
			_eventAggregator = eventAggregator;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_errorsInfo = errorsInfo;
			_userManager = userManager;
			_settingsService = settingsService;

			SubscribeEvents();
			ConfigureCommands();
		}
        #endregion
        #region [ BusinessProps ]
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                // Typing a new name drops any earlier validation message so a stale error does not
                // stay on the field.
                ClearErrorFor(() => UserName);
				RaisePropertyChanged(() => UserName);
			}
		}

		public bool IsNewUserReadOnly
		{
			get { return _IsNewUserReadOnly; }
			set
			{
				_IsNewUserReadOnly = value;
				RaisePropertyChanged(() => IsNewUserReadOnly);
			}
		}

		public bool CanCloseDialog
        {
			get { return _canClose; }
			private set 
			{
				_canClose = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }
        #endregion
        #region [ Методы Инициализации ]
        private void ConfigureCommands()
		{
			#region [ Команды ]
				// Close only sets CanCloseDialog; additions and removals made in the list are
				// discarded because Apply is not run.
				Commands["Close"] = new DelegateCommand(() => CanCloseDialog = true);
				Commands["Apply"] = new DelegateCommand(Apply);
			Commands["AddUser"] = new DelegateCommand(AddUser);
			Commands["DeleteUser"] = new DelegateCommand<IUserInfoAdapter>(DeleteUser);
			#endregion
		}
        #endregion
        #region [ Обработчики команд ]
        private void Apply()
        {
            using (var scope = _uowService.GetScope())
            {
                // перезагружаем текущую компанию для актуализации данных
                _currentCompany = _dalFacade.Repositories.CompanyRepository.Reload(_currentCompany);

                // удаляем пользователей существующих у компании, но отсутствующих в общем списке
                foreach (var toBeRemoved in _currentCompany.Users.Where(u => !UserInfos.Any(i => i.SecurityIdentifier == u.User.SecurityIdentifier)).ToArray())
                {
                    // The candidates were copied with ToArray above, so removing from Users here
                    // does not alter the collection being enumerated.
                    _currentCompany.RemoveUser(toBeRemoved.User.SecurityIdentifier);
                }

				foreach (var item in UserInfos)
				{
					// ищем, есть ли уже такой пользователь у компании
					var companyUser = _currentCompany.Users.FirstOrDefault(u => u.User.SecurityIdentifier == item.SecurityIdentifier);

					// если нет - добавляем его
					if (companyUser == null)
					{
						// A user missing from the company is added with the list's read-only flag;
						// users already present keep their record and only get their flags updated
						// below.
						companyUser = _currentCompany.AddUser(item.User, item.IsReadOnly);
					}

					// устанавливаем признак прав "только для чтения"
					companyUser.IsReadOnly = item.IsReadOnly;

					// выставляем права на ведомства
					foreach (var dept in item.DepartmentsAvailability)
					{
						// Only departments present in the entry's dictionary are written; any
						// department the entry has no key for keeps its stored value.
						companyUser.DepartmentsAvailability[dept.Key] = dept.Value;
					}

					// если ни одного права не задано - удаляем пользователя
					if (companyUser.DepartmentsAvailability.All(a => !a.Value))
						_currentCompany.RemoveUser(item.SecurityIdentifier);
				}

                _dalFacade.Repositories.CompanyRepository.Save(_currentCompany);

                scope.Commit();
            }

            // Reached only after Save and Commit succeed and the scope is disposed; if either
            // throws, nothing is published and the dialog stays open.
            _eventAggregator.GetEvent<CompanyUsersChangedEvent>().Publish(null);
            CanCloseDialog = true;
        }

        private void DeleteUser(IUserInfoAdapter userInfo)
        {
            // Removes the entry from the working list only; the company loses that user when Apply
            // finds the user missing from the list.
            UserInfos = UserInfos.Except(new[] { userInfo });
            ClearErrorFor(() => UserName);
			RaisePropertyChanged(() => UserName);
		}

        private void AddUser()
		{
			// An empty name sets a validation message and stops before any account lookup.
			if (string.IsNullOrEmpty(UserName))
			{
				_errorsInfo[() => UserName] = "Введите имя пользователя";
				RaisePropertyChanged(()=>UserName);
				return;
			}

			var securityIdentifier = string.Empty;
			try
			{
				if (UserName.IndexOf('\\') == -1)
				{
					securityIdentifier = new NTAccount(UserName).Translate(typeof(SecurityIdentifier)).ToString();
				}
				else
				{ 
					securityIdentifier = new NTAccount(UserName.Substring(0, UserName.IndexOf('\\')), UserName.Substring(UserName.IndexOf('\\') + 1)).Translate(typeof(SecurityIdentifier)).ToString();
				}
			}
			catch
			{
				// Any lookup failure lands here; securityIdentifier stays empty, so the block
				// below is skipped and no entry is added.
				_errorsInfo[() => UserName] = "Не удается найти пользователя с таким именем";
				RaisePropertyChanged(()=>UserName);
			}

			if (!string.IsNullOrEmpty(securityIdentifier))
			{
				// Duplicates are detected by security identifier, so two spellings that resolve to
				// the same account count as the same user.
				if (UserInfos.Any(x => x.SecurityIdentifier == securityIdentifier))
				{
					_errorsInfo[() => UserName] = "Пользователь с таким именем уже добавлен в общий список";
					RaisePropertyChanged(() => UserName);
					return;
				}

				IUser user;
				// The setting is passed negated as the second argument of Configure, and only when
				// a new user record is created.
				bool isMtsEnabled = _settingsService.GetSetting<bool>("MTS");

				using (var scope = _uowService.GetScope())
				{
					// Ищем такого пользователя в базе
					user = _dalFacade.Repositories
							.UserRepository.Query(new GetAllSpecification<IUser>())
						   .FirstOrDefault(x => x.SecurityIdentifier == securityIdentifier);

					// A new user record is saved and committed only when none exists for this
					// identifier; an existing record is reused without a commit.
					if (user == null)
					{
						user = _dalFacade.Repositories.UserRepository
							.CreateNew().Configure(securityIdentifier, !isMtsEnabled).Done();
						  _dalFacade.Repositories.UserRepository.Save(user);
						scope.Commit();
					}

					// The new entry takes its read-only flag from the checkbox and gets every
					// department in ALL_DEPARTMENTS set to true; the company itself changes only
					// on Apply.
					UserInfos = UserInfos.Concat(new[]
						{
							new UserInfoAdapter(user, IsNewUserReadOnly,
							   ModuleConstants.ALL_DEPARTMENTS.ToDictionary(m => m, m => true))
						});
				}

				// Runs after the scope is disposed and refreshes directory data using the user's
				// Identifier, not the security identifier.
				_userManager.UpdateInfoFromAD(user.Identifier);

				// Resets the checkbox for the next addition; UserName is left as typed.
				IsNewUserReadOnly = false;
				
			}
		}

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<CompanySelectedEvent>().Subscribe(CompanySelectedEventHandler);
		}

        private void CompanySelectedEventHandler(ICompany company)
        {
            _currentCompany = company;

            // The list is emptied and IsBusy set at once, so the previous company's users are not
            // shown while the new load runs.
            UserInfos = Enumerable.Empty<IUserInfoAdapter>();

            IsBusy = true;

            // A default token is never signalled, so neither the load nor its continuation is
            // cancelled through it.
            var cancellaionToken = new CancellationToken();
            var task = Task.Factory.StartNew<IEnumerable<IUserInfoAdapter>>(() =>
            {
	            // The projection runs on a worker thread inside its own scope; ToList forces
	            // enumeration before the scope is disposed.
	            using (_uowService.GetScope())
	            {
		            return company
			            .Users.Select(x => new UserInfoAdapter(x.User, x.IsReadOnly,
				            x.DepartmentsAvailability.ToDictionary(d => d.Key, d => d.Value)))
			            .ToList();
	            }
	           
            }, cancellaionToken)
            .ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    // Marking every exception as handled keeps the fault from being rethrown when
                    // the task is observed; a failed load leaves the list empty.
                    t.Exception.Handle(e => true);
                }
                // A load started for an earlier selection must not overwrite the current list.
                if (!ReferenceEquals(_currentCompany, company))
                    return;
                if (!t.IsFaulted)
                {
                    UserInfos = t.Result;
                }
                // Only the load for the current company clears IsBusy; a superseded load returns
                // above and leaves the flag for the newer load.
                IsBusy = false;
            }, cancellaionToken);
		}

		/// <summary>
		/// Clears the stored message for the property, then raises its change so bindings query the
		/// IDataErrorInfo indexer again and see the cleared message.
		/// </summary>
		private void ClearErrorFor(System.Linq.Expressions.Expression<Func<object>> expression)
		{
			_errorsInfo.ClearDataFor(expression);
			RaisePropertyChanged(expression);
		}
		#endregion
		#region [ Реализация IDataErrorInfo ]

		string IDataErrorInfo.Error
		{
			get { return _errorsInfo.Error; }
		}

		/// <summary>
		/// Looks up the message by property name in the shared errors object; AddUser stores
		/// messages there under UserName.
		/// </summary>
		string IDataErrorInfo.this[string columnName]
		{
			get { return _errorsInfo[columnName]; }
		}
		#endregion

        public IEnumerable<IUserInfoAdapter> UserInfos
        {
            get { return _userInfos; }
            private set
            {
				// Copying into a new List evaluates the lazy Except and Concat sequences at
				// assignment, so the stored list does not depend on the source sequence
				// afterwards.
				_userInfos = new List<IUserInfoAdapter>(value);
                RaisePropertyChanged(() => UserInfos);
            }
        }
    }
}
