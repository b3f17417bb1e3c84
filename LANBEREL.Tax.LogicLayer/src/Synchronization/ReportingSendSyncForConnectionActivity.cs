/*
 * Sends reporting documents for one connection while holding the company's Tax sync lock. The lock
 * is held only for the send lock time, and no initial data push is made. The halt check comes from
 * the constructor instead of this activity's own IsHalted, so the caller's halt state controls
 * SendReporting. Companies without sync permission or a sync identifier are skipped, and a lock
 * that cannot be taken leads to an error report and a Halt.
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
    public class ReportingSendSyncForConnectionActivity : Activity
    {
        #region Члены

        protected IConnection _connection;
        /// <summary>
        /// Supplied by the creator and passed unchanged to SendReporting; this activity's own Halt
        /// does not affect it.
        /// </summary>
        protected Func<bool> _isHalted;
        protected ITaxSyncService _syncService;
        protected ISyncLockRepository _syncLockRepository;

        #endregion

        public ReportingSendSyncForConnectionActivity(ITaxSyncService syncService, IConnection connection, Func<bool> isHalted, ISyncLockRepository syncLockRepository)
        {
            _connection = connection;
            _isHalted = isHalted;
            _syncService = syncService;
            _syncLockRepository = syncLockRepository;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            if (_connection.Company.IsAllowSync && !_connection.Company.SyncIdentifier.IsNullEmpty())
            { 
                // Only the send time is reserved, since this activity does not receive.
                var graspSuccess = _syncLockRepository.GraspLock(ModuleType.Tax, _connection.Company.SyncIdentifier,
                    Settings.Default.SyncLockSendMinutes);

                if (graspSuccess)
                {
                    try
                    {
                        _syncService.SendReporting(_connection, progress, _isHalted);
                    }
                    finally
                    {
                        // Released even if SendReporting throws.
                        _syncLockRepository.ReleaseLock(ModuleType.Tax, _connection.Company.SyncIdentifier);
                    }
                }
                else
                {
                    progress.ReportError(String.Format(Text.SyncLocked, _connection.Company.CompanyFullName));
                    // Halts this activity after reporting that the company's sync is locked.
                    Halt();
                }
            }
        }
    }
}
