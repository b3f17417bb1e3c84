/*
 * Runs one post-server update step under a shared lock. It grabs a PRIBEVIOPostServer update lock
 * with a 300-second lifetime in its own committed infrastructure scope, and halts if the lock
 * cannot be taken. In representative mode it skips the update when no available, non-archive
 * connection exists. Otherwise it asks the update client for the current UpdateMode to run
 * UpdatePostServer, and a true result adds one to UpdatesCount. The finally block releases the
 * lock in a new committed scope whenever the lock was obtained, including after early returns and
 * exceptions.
 */
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Extensions;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.LogicLayer.Update;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	public class UpdatePostServerActivity : UpdateActivity
	{
		/// <summary>
		/// The lock lifetime, in seconds, passed to GraspLock.
		/// </summary>
		public const int PribevioConnectionParamsLifetime_Seconds = 300;

		private readonly IPribevioSettingsService _settingsService;
		private readonly IUpdateClientFactory _updateClientFactory;
		private readonly IInfrastructureUoWService _uowInfrastructureService;
		private readonly IUpdateLockRepository _updateLockRepository;
		private readonly IPribevioUoWService _uowService;
		private readonly IPribevioDalFacade _dalFacade;

		public UpdatePostServerActivity(UpdateMode mode,
			IPribevioSettingsService settingsService,
			IUpdateClientFactory updateClientFactory,
			IInfrastructureUoWService uowInfrastructureService,
			IUpdateLockRepository updateLockRepository,
			IPribevioUoWService uowService,
			IPribevioDalFacade dalFacade)
			:base(LANBEREL.Utility.Reflection.StringValueAttribute.GetStringValueFrom(UpdateRequestNames.PostServerData),
			 mode,
			 UpdateActivityGroupName.ConnectionParams,
			 UpdateRequestNames.PostServerData)
		{
			_settingsService = settingsService;
			_updateClientFactory = updateClientFactory;
			_uowInfrastructureService = uowInfrastructureService;
			_updateLockRepository = updateLockRepository;
			_uowService = uowService;
			_dalFacade = dalFacade;
		}

		protected override void InnerRun(IProgressReport progress)
		{
			IUpdateLock updateLock = null;

			try
			{
				using (var scope = _uowInfrastructureService.GetReadWriteScope(false))
				{
					// When GraspLock returns false, the run halts without reaching the connection
					// check or the update client.
					if (!_updateLockRepository.GraspLock(PribevioConnectionParamsLifetime_Seconds, UpdateLockType.PRIBEVIOPostServer, out updateLock))
					{
						Halt();
						return;
					}
					// The lock is committed in a scope of its own, separate from the one that
					// later releases it.
					scope.Commit();
				}

				//работаем только при подключенном представителе или подключении
				if (_settingsService.GetSetting<bool>("inf:IsCERepMode"))
				{
					// In representative mode, the update runs only when at least one available
					// connection exists that is not for an archive company. A count of zero
					// returns early, and finally still releases the lock.
					using (_uowService.GetReadonlyScope())
					{
						var qp = new PribevioConnectionQueryParam() { IsAvailable = true, ForArchiveCompany = false };
						if (_dalFacade.Repositories.ConnectionRepository.QueryCount(qp) == 0)
						{
							return;
						}
					}
				}

				
				OnDisplayPercent(new PercentRecalcEventArgs(this, -1));

				//создаем клиент обновления в зависимости от режима работы ---------------------                

				if (_updateClientFactory.GetUpdateClient(UpdateMode, progress).UpdatePostServer())
					UpdatesCount++;
			}
			finally
			{
				//освобождаем блокировку взятую в этом методе
				if (updateLock != null)
				{
					// The release uses a fresh read-write scope, so it happens even when the try
					// body threw.
					using (var scope = _uowInfrastructureService.GetReadWriteScope(false))
					{
						_updateLockRepository.ReleaseLock(updateLock);
						scope.Commit();
					}

				}
				
			}
		}
	}
}
