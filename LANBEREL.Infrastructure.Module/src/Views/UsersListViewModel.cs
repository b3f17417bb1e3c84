/*
 * Backs a users-list dialog that loads users from the repository filtered by display name and
 * login, refreshes them from AD, copies their emails to the clipboard, opens a user's log folder
 * and handles closing or exiting the application. GetUsers is the central loader: it queries
 * inside a read-only scope, replaces Users on the UI thread through the dispatcher service, then
 * runs an optional callback. Sync updates each loaded user through the user manager and reloads,
 * passing its callback on, so Setup and CopyEmails can chain work after the refresh. Long
 * operations are wrapped in RunBusy, and Setup must be called to fill the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.IO;
using LANBEREL.Utility.Log;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Infrastructure.Module.Views
{
    /// <summary>
    /// Вью модель просмотра списка пользователей в системе
    /// </summary>
    public sealed class UsersListViewModel : DelayBusyViewModel, IUsersListViewModel
    {
        /// <summary>
        /// Dependencies are injected once in the constructor and never replaced.
        /// </summary>
        private readonly IInfrastructureDalFacade _dalFacade;
        private readonly IInfrastructureUoWService _uowService;
        private readonly ILoggerFacade _logger;
        private readonly IWindowsIdentifyService _windowsIdentifyService;
        private readonly IFileService _fileService;
        private readonly IShellExecuteHelper _shellExecuteHelper;
        private readonly IUserManager _userManager;
        private readonly IDispatcherService _dispatcherService;
        #region Private Properties
        private string _nameFilter;
        private string _loginFilter;
        private bool _isEnabled = true;
        #endregion

        /// <summary>
        /// The same collection instance is kept for the view's lifetime; loads clear it and refill
        /// it rather than assigning a new one.
        /// </summary>
        public ObservableCollection<IUser> Users { get; } = new ObservableCollection<IUser>();
        /// <summary>
        /// Интеракция закрытия окна подтвеждения
        /// </summary>
        public UserDialogRequest CloseRequest { get; } = new UserDialogRequest();
        /// <summary>
        /// Интеракция выбрасывания ошибок
        /// </summary>
        public UserDialogRequest ErrorDialog { get; } = new UserDialogRequest();
        #region Constructors
        public UsersListViewModel(
            IInfrastructureDalFacade dalFacade,
            IInfrastructureUoWService uowService,
            ILoggerFacade logger,
            IWindowsIdentifyService windowsIdentifyService,
            IFileService fileService,
            IShellExecuteHelper shellExecuteHelper,
            IUserManager userManager, 
            IDispatcherService dispatcherService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _logger = logger;
            _windowsIdentifyService = windowsIdentifyService;
            _fileService = fileService;
            _shellExecuteHelper = shellExecuteHelper;
            _userManager = userManager;
            _dispatcherService = dispatcherService;
            ConfigureCommands();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Настройка диалога
        /// </summary>
        public void Setup(string concreteUserLogin)
        {
            // The login filter is set before loading, so the first query already returns only
            // matching users.
            LoginFilter = concreteUserLogin;
            RunBusy(() =>
            {
                // Loads the filtered users, then Sync refreshes those users from AD and reloads,
                // so Setup runs the query twice.
                GetUsers(() => Sync());
            });
        }

        #endregion

        #region Private Methods

        void ConfigureCommands()
        {
            Commands["AcceptFilterCommand"] = new DelegateCommand(AcceptFilter);
            Commands["ClearFilterCommand"] = new DelegateCommand(ClearFilter);
            Commands["CloseCommand"] = new DelegateCommand(Close);
            // This command takes the row's user as its parameter.
            Commands["OpenLogsCommand"] = new DelegateCommand<IUser>(OpenLogs);
            Commands["SyncCommand"] = new DelegateCommand(SyncHandler);
            Commands["CopyEmailsCommand"] = new DelegateCommand(CopyEmails);
            Commands["ExitRequest"] = new DelegateCommand(ExitHandler);
        }

        private void SyncHandler()
        {
            RunBusy(() => Sync());
        }

        private void ExitHandler()
        {
            // The view is disabled while the confirmation is shown; only the cancel branch turns
            // it back on.
            IsEnabled = false;

            //подтверждение на закрытие диалога
            CloseRequest.Raise(
                CommandInfo.GetInfo(@"utility:OKCommand", new Action(() =>
                {
                    // OK ends the whole process with the current exit code, not just this dialog.
                    Environment.Exit(Environment.ExitCode);
                })),
                CommandInfo.GetInfo(@"utility:CancelCommand", new Action(() =>
                {
                    IsEnabled = true;
                }))
            );
        }

        void AcceptFilter()
        {
            RunBusy(() => GetUsers());
        }

        void ClearFilter()
        {
            // Both filters are cleared before the reload, so the query runs with null name and
            // login.
            NameFilter = null;
            LoginFilter = null;
            RunBusy(() => GetUsers());
        }

        void Close()
        {
            // CanCloseDialog is an auto-property without notification, so the change is raised by
            // hand here.
            CanCloseDialog = true;
            RaisePropertyChanged(() => CanCloseDialog);
        }

        private void Sync(Action callback = null)
        {
            // Only users currently in the list are updated, so users excluded by the active
            // filters are not touched.
            foreach (var itemUser in Users)
                _userManager.UpdateInfoFromAD(itemUser);

            // Reloading shows the updated data, and the callback runs after that reload.
            GetUsers(callback);
        }

        void CopyEmails()
        {
            RunBusy(() => Sync(() =>
            {
                // Users with a null or empty Email are skipped, and the rest are joined with ";",
                // for example two users give "a@x;b@y".
                var emailsString = string.Join(";", Users.Where(u => !string.IsNullOrEmpty(u.Email))
                    .Select(u => u.Email).ToArray());
                // The WPF clipboard must be used from the UI thread, which is why the call is
                // dispatched.
                _dispatcherService.ExecuteInUIThread(() => { System.Windows.Clipboard.SetText(emailsString); });
            }));

        }

        void OpenLogs(IUser user)
        {
            // If the logger does not implement ILogInfo, the command silently does nothing.
            var fileLogger = _logger as ILogInfo;
            if (fileLogger != null)
            {
                // Takes the last segment of the profile path as the current user's folder name,
                // for example C:\Users\op1 gives op1.
                var userName = System.IO.Path.GetFileName(Environment.GetEnvironmentVariable("USERPROFILE"));
                // Every occurrence of that name in the log path is swapped for the chosen user's
                // login, so a path under op1 becomes the same path under op2.
                var path = fileLogger.GetPathToLogs().Replace(userName, user.Login);
                // The folder opens only when the path is non-empty and exists; otherwise an error
                // dialog names the path.
                if (!string.IsNullOrEmpty(path) && _fileService.ExistDir(path))
                {
                    _shellExecuteHelper.Open(path);
                }
                else
                {
                    ErrorDialog.Raise($@"Папки {path} не существует");
                }
            }
        }

        void GetUsers(Action callback = null)
        {
            // ToArray runs the query while the read-only scope is open, so the results are read
            // before the scope is disposed.
            using (var scope = _uowService.GetReadonlyScope())
            {
                var users =
                    _dalFacade.Repositories.UserRepository.Query(new UserQuery()
                    {
                        DisplayName = NameFilter,
                        Login = LoginFilter
                    }).ToArray();

                // Users is bound to the view, so clearing and refilling it is done on the UI
                // thread.
                _dispatcherService.ExecuteInUIThread(() =>
                {
                    Users.Clear();
                    Users.AddRange(users);
                });
            }

            // The callback runs after the scope is disposed, on the thread that called GetUsers.
            callback?.Invoke();
        }

        #endregion

        #region IUsersListViewModel
        /// <summary>
        /// Фильтр по фио
        /// </summary>
        public string NameFilter
        {
            get { return _nameFilter; }
            // Changing a filter does not reload anything; the new value is used at the next
            // GetUsers call.
            set { SetProperty(ref _nameFilter, value); }
        }

        /// <summary>
        /// Фильтр по логину
        /// </summary>
        public string LoginFilter
        {
            get { return _loginFilter; }
            set { SetProperty(ref _loginFilter, value); }
        }

        #endregion

        #region IDialog
        /// <summary>
        /// Определяет является ли ВМ живущей после закрытия диалога
        /// </summary>
        public bool KeepAlive => false;

        public bool CanCloseDialog { get; private set; }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            // The setter is private; only the exit confirmation flow changes it.
            private set { SetProperty(ref _isEnabled, value); }
        }
        #endregion
    }
}
