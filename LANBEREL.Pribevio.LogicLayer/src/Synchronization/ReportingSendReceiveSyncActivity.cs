/*
 * Runs one combined receive-and-send reporting sync for a single connection fixed at construction.
 * Both directions happen inside one call under one lock, so the lock is taken for the receive and
 * send lock settings added together. A connection that has neither a parameter sync date nor an
 * exchange sync date first has its company's local data sent to the server, and the regular
 * exchange follows.
 */
using System;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Properties;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pribevio;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
  public class ReportingSendReceiveSyncActivity : Activity
  {
    protected IConnection _connection;
    protected IPribevioSyncService _syncService;
    protected ISyncLockRepository _syncLockRepository;

    public ReportingSendReceiveSyncActivity(IPribevioSyncService syncService, IConnection connection, ISyncLockRepository syncLockRepository)
    {
      _connection = connection;
      _syncService = syncService;
      _syncLockRepository = syncLockRepository;
    }

    protected override void InnerRun(IProgressReport progress)
    {
      if (_connection.Company.IsAllowSync && !String.IsNullOrEmpty(_connection.Company.SyncIdentifier))
      { //если указан идентификатор компании то пытаемся синхронизироваться
        // When the lock cannot be taken, the error is reported and the activity halts itself
        // instead of just returning.
        if (_syncLockRepository.GraspLock(ModuleType.Pribevio, _connection.Company.SyncIdentifier, Settings.Default.SyncLockReceiveMinutes + Settings.Default.SyncLockSendMinutes))
        {
          try
          {
            progress.ReportProgress("Подключение к серверу синхронизации ...");
            // A connection that already has a parameter sync date skips the initial upload even if
            // it has never exchanged progress.
            if (_connection.SyncInfo.LastParametersSyncDate == null)
            { //Если синхронизация по параметрам еще не проводилась, то проводим ее до первой синхронизации по прогрессу
              if (_connection.SyncInfo.LastExchangesSyncDate == null)
              {//Если и синхронизация по прогрессам еще не проводилась, то отправляем локальные данные компании на сервера
                 _syncService.SetDataToServer(_connection.Company, null);
              }
            }
            _syncService.ReceiveAndSendReporting(_connection, progress, () => IsHalted);
          }
          finally
          {
            // The lock is released whether the upload or the exchange succeeds or throws.
            _syncLockRepository.ReleaseLock(ModuleType.Pribevio, _connection.Company.SyncIdentifier);
          }
        }
        else
        {
          progress.ReportError(String.Format(Text.SyncLocked, _connection.Company.CompanyFullName));
          Halt();
        }
      }
    }
  }
}
