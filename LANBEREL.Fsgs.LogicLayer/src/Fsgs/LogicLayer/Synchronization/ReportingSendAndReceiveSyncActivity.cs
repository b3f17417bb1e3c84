/*
 * Sends and receives reporting for one connection under a sync lock on its company. It runs only
 * for a company that allows sync and has a sync identifier. When the connection has never synced,
 * it pushes the company to the server first. It reports an error and halts when the lock is
 * already held.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    public class ReportingSendAndReceiveSyncActivity : Activity
    {
        protected IConnection _connection;
        protected IFsgsSyncService _syncService;
        protected ISyncLockRepository _syncLockRepository;

        public ReportingSendAndReceiveSyncActivity(IFsgsSyncService syncService, IConnection connection, ISyncLockRepository syncLockRepository)
        {
            _connection = connection;
            _syncService = syncService;
            _syncLockRepository = syncLockRepository;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            if (_connection.Company.IsAllowSync && !string.IsNullOrEmpty(_connection.Company.SyncIdentifier))
            {
                // The lock covers both directions, so its duration is the receive and send minutes
                // added together.
                if (_syncLockRepository.GraspLock(ModuleType.Fsgs, _connection.Company.SyncIdentifier, Properties.Settings.Default.SyncLockReceiveMinutes + Properties.Settings.Default.SyncLockSendMinutes))
                {
                    try
                    {
                        progress.ReportProgress("Подключение к серверу синхронизации ...");
                        if (!_connection.SyncInfo.LastParametersSyncDate.HasValue && !_connection.SyncInfo.LastExchangesSyncDate.HasValue)
                            _syncService.SetDataToServer(_connection.Company, null);  // при первом подключении надо отправить организацию на сервер, поскольку GetData подразумевает получение кода из сервера.
                        // The halt state is read through the delegate, so the service can see a
                        // halt requested during the exchange.
                        _syncService.SendAndReceiveReporting(_connection, progress, () => IsHalted);
                    }
                    finally
                    {
                        // Releasing in finally keeps the lock from staying held after an
                        // exception.
                        _syncLockRepository.ReleaseLock(ModuleType.Fsgs, _connection.Company.SyncIdentifier);
                    }
                }
                else
                {
                    progress.ReportError(string.Format(Resources.Fsgs.Text.SyncLocked, _connection.Company.TitleWithComment));
                    Halt();
                }
            }
        }
    }
}
