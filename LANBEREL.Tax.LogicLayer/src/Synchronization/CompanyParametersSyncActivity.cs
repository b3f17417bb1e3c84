/*
 * Synchronizes company parameters for a single connection while holding a sync lock keyed by the
 * Tax module and the company's sync identifier. Companies that disallow sync or have no sync
 * identifier are skipped silently. If the lock is obtained, a connection that has never synced
 * either parameters or exchanges first pushes its data to the server, and then parameters are
 * pulled from the server. The lock is released in a finally block. If the lock cannot be obtained,
 * an error naming the company is reported and the activity halts.
 */
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;
using System;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Resources.Tax;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.LogicLayer.Properties;
using LANBEREL.Infrastructure.DAL.SyncBlocking;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    public class CompanyParametersSyncActivity : Activity
    {
        #region Члены

        protected IConnection _connection;
        protected ITaxSyncService _syncService;
        protected ISyncLockRepository _syncLockRepository;

        #endregion


        public CompanyParametersSyncActivity(ITaxSyncService syncService, IConnection connection, ISyncLockRepository syncLockRepository)
        {
            _connection = connection;
            _syncService = syncService;
            _syncLockRepository = syncLockRepository;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            if (_connection.Company.IsAllowSync && !_connection.Company.SyncIdentifier.IsNullEmpty())
            {
                // The lock is held for the sum of the receive and send lock settings; for example,
                // 10 and 5 minutes give 15.
                var graspSuccess = _syncLockRepository.GraspLock(ModuleType.Tax, _connection.Company.SyncIdentifier, 
                    Settings.Default.SyncLockReceiveMinutes + Settings.Default.SyncLockSendMinutes);

                if (graspSuccess)
                {
                    try
                    {
                        progress.ReportProgress("Подключение к серверу синхронизации ...");
                        // Both last-sync dates must be null for the initial push, so a connection
                        // that has completed either kind of sync only pulls.
                        if (_connection.SyncInfo.LastParametersSyncDate == null)
                        {
                            if (_connection.SyncInfo.LastExchangesSyncDate == null)
                            {
                                _syncService.SetDataToServer(_connection.Company, null);
                            }
                        }
                        _syncService.GetDataFromServer(_connection.Company, progress, null);
                    }
                    finally
                    {
                        // Runs even if a server call throws, so a failed sync does not leave the
                        // company locked until the lock time runs out.
                        _syncLockRepository.ReleaseLock(ModuleType.Tax, _connection.Company.SyncIdentifier);
                    }
                }
                else
                {
                    // A false result from GraspLock means another sync holds this company's lock;
                    // the user gets the company name and the run stops.
                    progress.ReportError(String.Format(Text.SyncLocked, _connection.Company.CompanyFullName));
                    Halt();
                }
            }
        }
    }
}
