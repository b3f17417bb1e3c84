/*
 * Sends local reporting data to the sync server, either for the company passed to ForCompany or,
 * when none was set, for every connection the query marks as available, non-archive and
 * sync-enabled. The connection list is read inside a short RequiresNew unit-of-work scope that
 * closes before any sending starts. Each connection whose company allows sync and has a
 * SyncIdentifier is then sent under a lock keyed by module and SyncIdentifier, held for the send
 * lock setting. A lock that is already taken reports an error for that company and moves on.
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
  public class ReportingSendSyncActivity : Activity, IForCompanyActivity
  {
    /// <summary>
    /// Stays null until ForCompany is called, and a null value selects all sync-enabled connections
    /// instead of one company's.
    /// </summary>
    private ICompany _company;
    private IPribevioSyncService _syncService;
    private IPribevioDalFacade _dalFacade;
    private IPribevioUoWService _uowService;
    private ISyncLockRepository _syncLockRepository;

    public ReportingSendSyncActivity(IPribevioSyncService syncService, IPribevioDalFacade dalFacade, IPribevioUoWService uowService, ISyncLockRepository syncLockRepository)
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
      // The scope only wraps the query, so SendReporting runs outside it.
      using (IUnitOfWorkScope scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
      {
        if (_company.IsNull())
        { //Если компания не выбрана, берем все с признаком IsAvailable для которых разрешена синхронизация
          connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam() { IsAvailable = true, ForArchiveCompany = false, AllowSync = true }).ToList();
        }
        else
        { //Если компания выбрана, берем для этой компании все
          // Every connection of the chosen company comes back, including unavailable ones, so the
          // company check inside the loop is what filters them.
          connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam() { CompanyIdentifier = _company.Identifier }).ToList();
        }
      }

      foreach (IConnection connection in connections)
      {
        if (connection.Company.IsAllowSync && !String.IsNullOrEmpty(connection.Company.SyncIdentifier))
        {
          // The lock lasts only for the send setting, unlike the combined activity, which adds the
          // receive setting.
          if(_syncLockRepository.GraspLock(ModuleType.Pribevio, connection.Company.SyncIdentifier, Settings.Default.SyncLockSendMinutes))
          {
            try
            {
              // IsHalted is read through the lambda, so a halt on this activity can be seen by the
              // service during sending.
              _syncService.SendReporting(connection, progress, () => IsHalted);
            }
            finally
            {
              // The lock is freed even on failure, but an exception from SendReporting ends
              // processing of the remaining connections.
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
