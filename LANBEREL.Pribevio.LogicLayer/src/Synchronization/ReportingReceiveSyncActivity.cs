/*
 * Receives reporting data from the sync server, either for the single company passed to ForCompany
 * or, when none was set, for every connection the query marks as available, non-archive and
 * sync-enabled. InnerRun first loads the connection list inside its own RequiresNew unit-of-work
 * scope. It then leaves that scope and handles the connections one by one. Each service call runs
 * under a sync lock keyed by the Pribevio module and the company's SyncIdentifier, and the lock is
 * released afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Properties;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pribevio;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Synchronization
{
  public class ReportingReceiveSyncActivity : Activity, IForCompanyActivity
  {
    /// <summary>
    /// Stays null until ForCompany is called, and a null value widens the run to all sync-enabled
    /// connections.
    /// </summary>
    private ICompany _company;
    private IPribevioSyncService _syncService;
    private IPribevioDalFacade _dalFacade;
    private IPribevioUoWService _uowService;
    private ISyncLockRepository _syncLockRepository;

    public ReportingReceiveSyncActivity(IPribevioSyncService syncService, IPribevioDalFacade dalFacade, IPribevioUoWService uowService, ISyncLockRepository syncLockRepository)
    {
      _syncService = syncService;
      _dalFacade = dalFacade;
      _uowService = uowService;
      _syncLockRepository = syncLockRepository;
    }

    public void ForCompany(ICompany company)
    {
      _company = company;
    }

    protected override void InnerRun(IProgressReport progress)
    {
      List<IConnection> connections = new List<IConnection>();
      // The scope covers only loading the list, so the receive calls below run after it has been
      // disposed.
      using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
      {      
        if (_company.IsNull())
        { //Если компания не выбрана, берем все с признаком IsAvailable для которых разрешена синхронизация
          connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam() { IsAvailable = true, ForArchiveCompany = false, AllowSync = true }).ToList();
        }
        else
        { //Если компания выбрана, берем для этой компании все
          // No availability or sync filters are set here, so every connection of the company is
          // returned, and the check below still skips those that may not sync.
          connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam() { CompanyIdentifier = _company.Identifier }).ToList();
        }
      }

      foreach (IConnection connection in connections)
      {
        // Connections whose company has sync disabled or an empty SyncIdentifier are skipped
        // without any progress message.
        if (connection.Company.IsAllowSync && !String.IsNullOrEmpty(connection.Company.SyncIdentifier))
        {
          // If GraspLock refuses, an error is reported and the loop goes on to the next connection
          // without halting the activity.
          if (_syncLockRepository.GraspLock(ModuleType.Pribevio, connection.Company.SyncIdentifier, Settings.Default.SyncLockReceiveMinutes))
          {
            try
            {
              // The lambda reads IsHalted each time it is invoked, so the service can see a halt
              // requested after the call has started.
              _syncService.ReceiveReporting(connection, progress, () => IsHalted);
            }
            finally
            {
              // Runs even when ReceiveReporting throws, but the exception still leaves the loop,
              // and later connections are not processed.
              _syncLockRepository.ReleaseLock(ModuleType.Pribevio, connection.Company.SyncIdentifier);
            }
          }
          else
          {
            progress.ReportError(String.Format(Text.SyncLocked, connection.Company.CompanyFullName));
          }
        }
      }
    }
  }
}
