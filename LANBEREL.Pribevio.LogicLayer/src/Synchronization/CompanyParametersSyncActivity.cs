/*
 * Runs one parameters synchronization for the current company. It skips companies that are not
 * allowed to sync or have no sync identifier, then takes a lock keyed by the module and that
 * identifier. While holding the lock, it pushes the company data to the server on the very first
 * sync and then pulls the connection information back. The lock is released in a finally block, so
 * it is freed even when a service call throws.
 */
using System;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.PribevioSyncServiceProxy;
using LANBEREL.PribevioSyncServiceProxy.PribevioSyncService;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.InfoServiceProxy;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pribevio;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Crypto;
using LANBEREL.Pribevio.LogicLayer.Properties;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
	public class CompanyParametersSyncActivity : Activity
	{
		protected IConnection _connection;
		protected IPribevioSyncService _syncService;
        protected ISyncLockRepository _syncLockRepository;

		public CompanyParametersSyncActivity(
            IPribevioSyncService syncService
            , IConnection connection
            , ISyncLockRepository syncLockRepository)
		{
			_connection = connection;
			_syncService = syncService;
            _syncLockRepository = syncLockRepository;
		}

		protected override void InnerRun(IProgressReport progress)
		{
			if (!_connection.Company.IsAllowSync
				|| string.IsNullOrEmpty(_connection.Company.SyncIdentifier)) return;

		    // The lock lifetime is the sum of both settings: for example, 10 receive minutes plus
		    // 5 send minutes requests a 15-minute lock.
		    if (!_syncLockRepository.GraspLock(ModuleType.Pribevio, _connection.Company.SyncIdentifier
		        , Settings.Default.SyncLockReceiveMinutes + Settings.Default.SyncLockSendMinutes))
		    {
                // When the lock is already held, the error names the company, Halt is called and
                // the method returns without calling ReleaseLock, since no lock was taken here.
                progress.ReportError(String.Format(Text.SyncLocked, _connection.Company.CompanyFullName));
                Halt();
                return;
		    }

		    try
		    {
		        progress.ReportProgress("Подключение к серверу синхронизации ...");

                //При первом обращении сначала актуализируем информацию о
                //контрагенте на сервере.
                if (!_connection.SyncInfo.LastParametersSyncDate.HasValue
                    && !_connection.SyncInfo.LastExchangesSyncDate.HasValue)
                    _syncService.SetDataToServer(_connection.Company, null);

                //Получаем информацию о контрагенте.
                _syncService.GetConnectionFromServer(_connection, progress, null);
		    }
		    finally
		    {
                _syncLockRepository.ReleaseLock(ModuleType.Pribevio, _connection.Company.SyncIdentifier);
		    }
		}
	}
}
