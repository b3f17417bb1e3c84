/*
 * Synchronizes one connection's company parameters with the server under a sync lock keyed by the
 * company's SyncIdentifier. The lock is held for the sum of the receive and send lock durations
 * and is released in a finally block, whatever the sync throws. If the lock cannot be grasped, an
 * error is reported and Halt is called. Companies that are not allowed to sync, or that have no
 * identifier, are skipped silently.
 */
using System;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Edo.LogicLayer.Synchronization
{
    internal class CompanyParametersSyncActivity : Activity
    {
        protected IConnection _connection;
        protected IEdoSyncService _syncService;
        /// <summary>
        /// This callback is passed unchanged to GetDataFromServer.
        /// </summary>
        protected Action<object> _showView;
        protected ISyncLockRepository _syncLockRepository;

        public CompanyParametersSyncActivity(IEdoSyncService syncService, IConnection connection, Action<object> showView,  ISyncLockRepository syncLockRepository)
        {
            this._connection = connection;
            this._syncService = syncService;
            _syncLockRepository = syncLockRepository;
            this._showView = showView;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            if (_connection.Company.IsAllowSync && !String.IsNullOrEmpty(_connection.Company.SyncIdentifier))
                if (_syncLockRepository.GraspLock(LANBEREL.Repository.Enums.ModuleType.Edo,
                    _connection.Company.SyncIdentifier,
                    Properties.Settings.Default.SyncLockReceiveMinutes + Properties.Settings.Default.SyncLockSendMinutes))
                {
                    try
                    {
                        // On the very first parameters sync, when no exchange sync has happened
                        // either, local company data is pushed to the server (with a null second
                        // argument) before pulling. Otherwise only the pull runs.
                        if (!_connection.SyncInfo.LastParametersSyncDate.HasValue)
                        {
                            if (!_connection.SyncInfo.LastExchangesSyncDate.HasValue)
                                _syncService.SetDataToServer(_connection.Company, null);
                        }
                        _syncService.GetDataFromServer(_connection.Company, progress, _showView);
                    }
                    finally
                    {
                        _syncLockRepository.ReleaseLock(LANBEREL.Repository.Enums.ModuleType.Edo,
                            _connection.Company.SyncIdentifier);
                    }
                }
                else
                {
                    progress.ReportError(String.Format(LANBEREL.Resources.Edo.Text.SyncLocked,
                        _connection.Company.CompanyFullName));
                    Halt();
                }
        }
    }
}
