/*
 * Sends reporting for one connection under a send lock on its company, skipping companies that do
 * not allow sync or lack a sync identifier. The halt check comes from the caller, not from this
 * activity's own state. A busy lock ends the activity with an error.
 */
using LANBEREL.Fsgs.DAL.Entities;
using System;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    public class ReportingSendSyncForConnectionActivity : Activity
    {
        protected IConnection _connection;
        /// <summary>
        /// This is passed straight to the sync service as its halt check; this activity's own
        /// IsHalted is not consulted.
        /// </summary>
        protected Func<bool> _isHalted;
        protected IFsgsSyncService _syncService;
        protected ISyncLockRepository _syncLockRepository;

        public ReportingSendSyncForConnectionActivity(IFsgsSyncService syncService, IConnection connection, Func<bool> isHalted, ISyncLockRepository syncLockRepository)
        {
            _connection = connection;
            _isHalted = isHalted;
            _syncService = syncService;
            _syncLockRepository = syncLockRepository;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            if (_connection.Company.IsAllowSync && !String.IsNullOrEmpty(_connection.Company.SyncIdentifier))
            {
                // The lock duration is the send lock minutes alone.
                if (_syncLockRepository.GraspLock(ModuleType.Fsgs, _connection.Company.SyncIdentifier, Properties.Settings.Default.SyncLockSendMinutes))
                {
                    try
                    {
                        _syncService.SendReporting(_connection, progress, _isHalted);
                    }
                    finally
                    {
                        _syncLockRepository.ReleaseLock(ModuleType.Fsgs, _connection.Company.SyncIdentifier);
                    }
                }
                else
                {
                    // The error names the company by its full name.
                    progress.ReportError(string.Format(Resources.Fsgs.Text.SyncLocked, _connection.Company.CompanyFullName));
                    Halt();
                }
            }
        }
    }
}
