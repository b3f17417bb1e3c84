/*
 * Sends reporting data for one connection fixed at construction, taking the halt check from its
 * caller instead of using its own IsHalted. If the company's lock is already held, the activity
 * reports an error and halts itself.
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
  public class ReportingSendSyncForConnectionActivity : Activity
  {
    protected IConnection _connection;
    /// <summary>
    /// Passed straight to SendReporting, so cancellation follows whatever state the supplying code
    /// checks, not this activity's halt flag.
    /// </summary>
    protected Func<bool> _isHalted;
    protected IPribevioSyncService _syncService;
    protected ISyncLockRepository _syncLockRepository;

    public ReportingSendSyncForConnectionActivity(IPribevioSyncService syncService, IConnection connection, Func<bool> isHalted, ISyncLockRepository syncLockRepository)
    {
      _connection = connection;
      _isHalted = isHalted;
      _syncService = syncService;
      _syncLockRepository = syncLockRepository;
    }

    protected override void InnerRun(IProgressReport progress)
    {
      // A company with sync disabled or no SyncIdentifier makes the run end without sending or
      // reporting anything.
      if (_connection.Company.IsAllowSync && !String.IsNullOrEmpty(_connection.Company.SyncIdentifier))
      {
        if (_syncLockRepository.GraspLock(ModuleType.Pribevio, _connection.Company.SyncIdentifier, Settings.Default.SyncLockSendMinutes))
        {
          try
          {
            _syncService.SendReporting(_connection, progress, _isHalted);
          }
          finally
          {
            // Released in finally so that a failed send does not leave the company locked.
            _syncLockRepository.ReleaseLock(ModuleType.Pribevio, _connection.Company.SyncIdentifier);
          }
        }
        else
        {
          progress.ReportError(String.Format(Text.SyncLocked, _connection.Company.CompanyFullName));
          // Halting marks this activity as stopped, but it does not change the _isHalted function
          // supplied by the caller.
          Halt();
        }
      }
    }
  }
}
