/*
 * Defines a login-error event that carries a message callback, and a handler that checks whether
 * the current Windows user may do administration. The handler stops early when Active Directory is
 * unavailable, finds the current user by security identifier inside a read-only unit-of-work
 * scope, and then decides whether to warn. The warning goes out only through the event's Message
 * callback. Message must therefore be set whenever a warning can result, because it is invoked
 * directly.
 */
using Microsoft.Practices.Prism.Events;
using LANBEREL.Admin.DAL;
using LANBEREL.Admin.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.DAL.Specifications;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Prism;
using LANBEREL.Utility.Services;
using System;
using System.Linq;

namespace LANBEREL.Admin.Module.Events
{
  /// <summary>
  /// Событие ошибки при входе
  /// </summary>
  public class ErrorLoginEvent : CompositePresentationEvent<ErrorLoginEvent>
  {
    /// <summary>
    /// Метод вызова диалогового сообщения
    /// </summary>
    public Action<string> Message { get; set; }
  }

  /// <summary>
  /// Обработчик события 
  /// </summary>
  public class ErrorLoginEventHandler : IPracticesEventHandler<ErrorLoginEvent>
  {
    private readonly IAdminUoWService _uowService;
    private readonly IAdminDalFacade _dalFacade;
    private readonly IWindowsIdentifyService _identifyService;
    private readonly IApplicationSettingsService _settingsService;

    public ErrorLoginEventHandler(IAdminUoWService uowService,
      IAdminDalFacade dalFacade,
      IWindowsIdentifyService identifyService,
      IApplicationSettingsService settingsService)
    {
      _uowService = uowService;
      _dalFacade = dalFacade;
      _identifyService = identifyService;
      _settingsService = settingsService;
    }

    public void Handle(ErrorLoginEvent parameter)
    {
      // When Active Directory is unavailable the handler does nothing, so no warning is shown.
      if (!_identifyService.IsActiveDirectoryAvailable())
        return;
      var isObmeno = _settingsService.GetSetting<bool>("OBMENO");
      var isUserVerification = false;
      // The current login is turned into directory info whose security identifier is the key for
      // matching a database user.
      var currentUser = _identifyService.GetUserInfoByLogin(_identifyService.GetCurrentUserLogin());
      var user = default(DAL.Entities.IUser);
      using (_uowService.GetReadonlyScope())
      {
        // Users are matched on SecurityIdentifier, not on login, and FirstOrDefault yields null
        // when none match.
        user = _dalFacade.Repositories.UserRepository
         .Query(new GetAllSpecification<DAL.Entities.IUser>())
         .FirstOrDefault(e => currentUser.SecurityIdentifier == e.SecurityIdentifier);
        // With the OBMENO setting on, a user missing from the database is warned too; with it
        // off, only a known non-admin is.
        if (isObmeno && user.IsNull())
        {
          isUserVerification = true;
        }
        if (user.IsNotNull() && !user.IsAdmin)
        {
          isUserVerification = true;
        }
      }
      if (isUserVerification)
      {
        // The text uses the directory login, not a database field.
        parameter.Message($"Пользователь {currentUser.Login} не имеет доступа к администрированию");
      }

    }
  }
}
