/*
 * Runs one reporting send-and-receive pass for a single connection's company, but only if the
 * company allows sync and has a sync identifier. It first takes the Edo module sync lock keyed by
 * that identifier, then calls the sync service, and releases the lock in a finally block. If the
 * lock cannot be taken, it reports an error naming the company and halts the activity. On a
 * connection that has never synced, it pushes company data to the server before the exchange.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Edo;

namespace LANBEREL.Edo.LogicLayer.Synchronization
{
    /// <summary>
    /// Синхронизация документов для отчетности.
    /// </summary>
    internal class ReportingSendReceiveSyncActivity : Activity
    {
        protected IConnection _connection;
        protected IEdoSyncService _syncService;
        /// <summary>
        /// Passed through to the sync service for showing views; the activity never invokes it
        /// itself.
        /// </summary>
        protected Action<object> _showView;
        protected ISyncLockRepository _syncLockRepository;

        public ReportingSendReceiveSyncActivity(IEdoSyncService syncService, IConnection connection, Action<object> showView, ISyncLockRepository syncLockRepository)
        {
            _connection = connection;
            _syncService = syncService;
            _syncLockRepository = syncLockRepository;
            _showView = showView;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            // A company with sync disabled or no identifier is skipped silently: no lock, no
            // error, no halt.
            if (_connection.Company.IsAllowSync && !String.IsNullOrEmpty(_connection.Company.SyncIdentifier))
            {
                // One lock covers both directions, so its duration is the receive setting plus the
                // send setting; 10 and 5 minutes give a 15-minute lock.
                if (_syncLockRepository.GraspLock(ModuleType.Edo, _connection.Company.SyncIdentifier,
                    Properties.Settings.Default.SyncLockReceiveMinutes +
                    Properties.Settings.Default.SyncLockSendMinutes))
                {
                    try
                    {

                        // With neither date set, this connection has never synced, so company data
                        // goes to the server before the first exchange.
                        if (!_connection.SyncInfo.LastParametersSyncDate.HasValue &&
                        !_connection.SyncInfo.LastExchangesSyncDate.HasValue)
                        {
                            _syncService.SetDataToServer(_connection.Company, null);
                        }
                        // The lambda reads IsHalted each time the service calls it, so a Halt
                        // during the exchange becomes visible to the service.
                        _syncService.SendAndReceiveReporting(_connection, progress, _showView, () => IsHalted);
                    }
                    finally
                    {
                        // Releasing in finally means an exception from either service call does
                        // not leave the identifier locked until the lock times out.
                        _syncLockRepository.ReleaseLock(ModuleType.Edo, _connection.Company.SyncIdentifier);
                    }
                }
                else
                {
                    progress.ReportError(string.Format(Text.SyncLocked, _connection.Company.CompanyFullName));
                    // A held lock ends the run through Halt rather than an exception.
                    Halt();
                }
            }
        }
    }
}
