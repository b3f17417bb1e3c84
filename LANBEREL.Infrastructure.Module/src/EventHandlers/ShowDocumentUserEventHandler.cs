/*
 * Handles a request to show a user. It looks the login up in the local user repository, and when
 * no record exists it creates one from Active Directory data before opening the users list. Each
 * DAL read and write runs inside its own unit-of-work scope, and the AD refresh happens only after
 * the new record is committed. Failures are reported through the event's ShowErrorAction callback
 * and end handling without navigation; otherwise the event's NavigateViewAction receives a list
 * view from the factory delegate.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Module.Constants;
using LANBEREL.Infrastructure.Module.Services;
using LANBEREL.Infrastructure.Module.Views;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.Services;

namespace LANBEREL.Infrastructure.Module.EventHandlers
{
    /// <summary>
    /// Обработчик событий ShowDocumentUserEvent.
    /// </summary>   
    internal sealed class ShowDocumentUserEventHandler : IPracticesEventHandler<ShowDocumentUserEvent>
    {
        /// <summary>
        /// Фасад DAL.
        /// </summary>
        private readonly IInfrastructureDalFacade _dalFacade;

        /// <summary>
        /// Сервис для работы с единицей работы.
        /// </summary>
        private readonly IInfrastructureUoWService _uowService;

        /// <summary>
        /// Сервис для работы с юзерами Windows.
        /// </summary>
        private readonly IWindowsIdentifyService _windowsIdentifyService;

        /// <summary>
        /// Менеджер пользователей.
        /// </summary>
        private readonly IUserManager _userManager;

        /// <summary>
        /// Получить вьюшку по фильтру пользователей.
        /// </summary>
        private readonly Func<UsersListView> _getUsersListViewFunc;

        /// <summary>
        /// Сервис настроек приложения.
        /// </summary>
        private readonly IApplicationSettingsService _settingsService;

        /// <summary>
        /// All collaborators arrive by constructor injection; the view comes through a factory
        /// delegate, so a view is obtained for each handled event rather than held in a field.
        /// </summary>
        public ShowDocumentUserEventHandler(IInfrastructureDalFacade dalFacade, IApplicationSettingsService settingsService, IInfrastructureUoWService uowService, IWindowsIdentifyService windowsIdentifyService, IUserManager userManager, Func<UsersListView> getUsersListViewFunc)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _userManager = userManager;
            _windowsIdentifyService = windowsIdentifyService;
            _getUsersListViewFunc = getUsersListViewFunc;
            _settingsService = settingsService;
        }

        ///<inheritdoc />
        public void Handle(ShowDocumentUserEvent parameter)
        {
            IUser user;
            // The lookup runs in a read-only scope that is disposed before any write, so the later
            // save uses a separate read-write scope.
            using (_uowService.GetReadonlyScope())
                user = _dalFacade.Repositories.UserRepository.Query(new UserQuery() { Login = parameter.UserLogin }).FirstOrDefault();

            if (user == null)
            {
                // Directory availability is checked before asking the directory for the login;
                // when it is unavailable, the error callback runs and nothing is created.
                if (!_windowsIdentifyService.IsActiveDirectoryAvailable())
                {
                    parameter.ShowErrorAction("Службы Active Directory недоступны");
                    return;
                }

                var notFoundedUser = _windowsIdentifyService.GetUserInfoByLogin(parameter.UserLogin);
                // The OBMENO setting is read here even though it is used only if the directory
                // returns user information.
                var isObmeno = _settingsService.GetSetting<bool>("OBMENO");

                if (notFoundedUser == null)
                {
                    parameter.ShowErrorAction("Не удалось получить информацию о пользователе");
                    return;
                }

                using (var scope = _uowService.GetReadWriteScope(false))
                {
                    // The record is keyed by the directory security identifier; the second flag is
                    // the inverse of the "OBMENO" setting.
                    user = _dalFacade.Repositories.UserRepository.CreateNew().SetParams(notFoundedUser.SecurityIdentifier, !isObmeno).Done();
                    _dalFacade.Repositories.UserRepository.Save(user);
                    scope.Commit();
                }

                // The AD refresh runs after the scope has been committed and disposed, on the user
                // object that was just saved.
                _userManager.UpdateInfoFromAD(user);
            }

            // если юзер INF есть, то отображаем его

            var list = _getUsersListViewFunc();

            // Navigation happens before Setup, so the view is already placed when its view model
            // receives the login.
            parameter.NavigateViewAction(list);
            list.ViewModel.Setup(parameter.UserLogin);
        }
    }
}
