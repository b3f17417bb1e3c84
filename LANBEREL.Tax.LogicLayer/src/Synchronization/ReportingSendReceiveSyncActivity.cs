/*
 * Runs the reporting send/receive exchange for one connection while holding the company's Tax sync
 * lock. It follows the same sequence as the parameters sync: it skips companies that disallow sync
 * or lack a sync identifier, takes the lock for the combined receive and send time, and pushes
 * data to the server first when neither parameters nor exchanges have ever been synced. The actual
 * exchange goes through SendReceiveReporting, which receives a delegate that reads this activity's
 * IsHalted. The lock is released in finally. If it cannot be taken, an error is reported and the
 * activity halts.
 */
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using System;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Resources.Tax;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Tax.LogicLayer.Properties;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    /// <summary>
    /// Активити запуска синхронизации ответных документов
    /// </summary>
    public class ReportingSendReceiveSyncActivity : Activity
    {
        #region Члены

        protected IConnection _connection;
        protected ITaxSyncService _syncService;
        protected ISyncLockRepository _syncLockRepository;

        #endregion

        #region Конструкторы

        public ReportingSendReceiveSyncActivity(ITaxSyncService syncService, IConnection connection, ISyncLockRepository syncLockRepository)
        {
            _connection = connection;
            _syncService = syncService;
            _syncLockRepository = syncLockRepository;
        }
        
        #endregion

        protected override void InnerRun(IProgressReport progress)
        {
            if (_connection.Company.IsAllowSync && !_connection.Company.SyncIdentifier.IsNullEmpty())
            {
                // The lock covers both directions, so its length is the receive minutes plus the
                // send minutes; for example, 10 plus 5 gives 15.
                var graspSuccess = _syncLockRepository.GraspLock(ModuleType.Tax, _connection.Company.SyncIdentifier,
                    Settings.Default.SyncLockReceiveMinutes + Settings.Default.SyncLockSendMinutes);

                if (graspSuccess)
                {
                    try
                    {
                        progress.ReportProgress("Подключение к серверу синхронизации ...");
                        // An initial push happens only when both last-sync dates are null, which
                        // means the connection has never synced.
                        if (_connection.SyncInfo.LastParametersSyncDate == null)
                        {
                            if (_connection.SyncInfo.LastExchangesSyncDate == null)
                            {
                                _syncService.SetDataToServer(_connection.Company, null);
                            }
                        }
                        // The lambda is evaluated on each call, so a Halt on this activity during
                        // the exchange is visible to the service.
                        _syncService.SendReceiveReporting(_connection, progress, () => IsHalted);
                    }
                    finally
                    {
                        // Releasing in finally keeps an exception in the exchange from leaving the
                        // company's lock held.
                        _syncLockRepository.ReleaseLock(ModuleType.Tax, _connection.Company.SyncIdentifier);
                    }
                }
                else
                {
                    progress.ReportError(String.Format(Text.SyncLocked, _connection.Company.CompanyFullName));
                    // Only reached when the lock is held elsewhere; the error text includes the
                    // company's full name.
                    Halt();
                }
            }
        }
    }
}
