/*
 * Records a user action in the user actions repository under the current Windows user's login. The
 * write happens inside a read-write unit-of-work scope that is committed afterwards.
 */
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Services;
using System;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public class UserHistoryService : IUserHistoryService
    {
        protected readonly IInfrastructureUoWService _uow;
        protected readonly IInfrastructureDalFacade _dalFacade;
        protected readonly IWindowsIdentifyService _windowsIdentifyService;
        public UserHistoryService(IInfrastructureUoWService uow, 
                                     IInfrastructureDalFacade dalFacade,
                                     IWindowsIdentifyService windowsIdentifyService)
        {
            _uow = uow;
            _dalFacade = dalFacade;
            _windowsIdentifyService = windowsIdentifyService;
        }
        public void WriteHistory(UserActionType action, String actionContent)
        {
                using (var scope = _uow.GetReadWriteScope(false))
                {
                _dalFacade.Repositories.UserActionsRepository.WriteUserAction(_windowsIdentifyService.GetCurrentUserLogin(), action, actionContent);
                    // Commit is reached only when the write returns normally; if the write throws,
                    // the using block disposes the scope without committing it.
                    scope.Commit();
                }
        }
    }
}
