/*
 * Writes one session record per call. It creates a session entity from the given times, company,
 * message, module and mode plus the current Windows user's login, then saves and commits it within
 * a single unit-of-work scope.
 */
using System;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Services;

namespace LANBEREL.Infrastructure.LogicLayer.Services {

	/// <summary>
	/// Класс, позволяющий добавлять в БД запись о сессии
	/// </summary>
	public class RegisterSessionService : IRegisterSessionService {
		readonly IInfrastructureDalFacade _dalFacade;
		readonly IInfrastructureUoWService _uowService;
		readonly IWindowsIdentifyService _windowsIdentifyService;

		#region .ctor
		public RegisterSessionService(IInfrastructureDalFacade dalFacade, IInfrastructureUoWService uowService, IWindowsIdentifyService windowsIdentifyService) {
			_dalFacade = dalFacade;
			_uowService = uowService;
			_windowsIdentifyService = windowsIdentifyService;
		}
		#endregion

		#region IRegisterSessionService

		/// <summary>
		/// Метод занесения инфориции о новой сессии
		/// </summary>
		public void Registrate(DateTime startDate, DateTime endDate, Guid companyId, string logMsg, ModuleType module, SessionMode sessionType) {
			using(var us = _uowService.GetScope()) {
				// The login is read from IWindowsIdentifyService at save time rather than passed
				// in by the caller, so the record names the user running the process.
				var entity = _dalFacade.Repositories.SessionRepository.CreateNew()
					.SetParams(startDate, endDate, companyId, logMsg, module, sessionType, _windowsIdentifyService.GetCurrentUserLogin())
						.Done();
				_dalFacade.Repositories.SessionRepository.Save(entity);
				us.Commit();
			}
		}
		#endregion
	}
}
