/*
 * Sends reporting for a single connection's company under the Edo sync lock keyed by its sync
 * identifier. Companies that disallow sync or lack an identifier are skipped. If the lock cannot
 * be taken, an error naming the company is reported and the activity halts. Unlike the
 * send-and-receive activity, it never pushes initial company data and takes no view callback.
 */
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Edo;

namespace LANBEREL.Edo.LogicLayer.Synchronization
{
    internal class ReportingSendSyncForConnectionActivity : Activity
    {
        protected IConnection _connection;
        protected IEdoSyncService _syncService;
        protected ISyncLockRepository _syncLockRepository;

        public ReportingSendSyncForConnectionActivity(IEdoSyncService syncService, IConnection connection, ISyncLockRepository syncLockRepository)
        {
            _connection = connection;
            _syncService = syncService;
            _syncLockRepository = syncLockRepository;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            if (_connection.Company.IsAllowSync && !string.IsNullOrEmpty(_connection.Company.SyncIdentifier))
            {
                // The lock lasts only the send-duration setting, since this activity receives
                // nothing.
                if (_syncLockRepository.GraspLock(ModuleType.Edo, _connection.Company.SyncIdentifier, Properties.Settings.Default.SyncLockSendMinutes))
                {
                    try
                    {
                        // The halt state is passed as a callback, so a later Halt is seen by the
                        // service while it runs.
                        _syncService.SendReporting(_connection, progress, () => IsHalted);
                    }
                    finally
                    {
                        // Released in finally, so a failed send still frees the identifier for
                        // other runs.
                        _syncLockRepository.ReleaseLock(ModuleType.Edo, _connection.Company.SyncIdentifier);
                    }
                }
                else
                {
                    progress.ReportError(string.Format(Text.SyncLocked, _connection.Company.CompanyFullName));
                    // Halting here stops the activity after the lock refusal has been reported.
                    Halt();
                }
            }
        }
    }
}
