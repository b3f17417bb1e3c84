/*
 * Pulls a connection's parameters from the synchronization server while holding a sync lock on its
 * company. Nothing happens unless the company allows sync and has a sync identifier. If another
 * holder already has the lock, an error is reported and the activity halts.
 */
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    public class CompanyParametersSyncActivity : Activity
    {
        protected IConnection _connection;
        protected IFsgsSyncService _syncService;
        protected ISyncLockRepository _syncLockRepository;

        public CompanyParametersSyncActivity(IFsgsSyncService syncService, IConnection connection, ISyncLockRepository syncLockRepository)
        {
            _connection = connection;
            _syncService = syncService;
            _syncLockRepository = syncLockRepository;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            if (_connection.Company.IsAllowSync && !string.IsNullOrEmpty(_connection.Company.SyncIdentifier))
            {
                // The lock lasts for the receive and send lock minutes added together; for
                // example, 5 + 10 gives 15. A false result means another holder already has it.
                if (_syncLockRepository.GraspLock(ModuleType.Fsgs, _connection.Company.SyncIdentifier, Properties.Settings.Default.SyncLockReceiveMinutes + Properties.Settings.Default.SyncLockSendMinutes))
                {
                    try
                    {
                        progress.ReportProgress("Подключение к серверу синхронизации ...");
                        // Both last-sync dates being empty means the connection has never synced
                        // either parameters or exchanges.
                        if (!_connection.SyncInfo.LastParametersSyncDate.HasValue && !_connection.SyncInfo.LastExchangesSyncDate.HasValue)
                            _syncService.SetDataToServer(_connection.Company, null);  // при первом подключении надо отправить организацию на сервер, поскольку GetData подразумевает получение кода из сервера.
                        _syncService.GetConnectionFromServer(_connection, progress, null);
                    }
                    finally
                    {
                        // This runs even when the server calls throw, so the lock is not left
                        // held.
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
