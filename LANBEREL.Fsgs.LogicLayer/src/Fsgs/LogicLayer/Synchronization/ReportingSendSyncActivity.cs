/*
 * Sends reporting data to the sync server one connection at a time, holding a per-organisation
 * lock around each send. Connections are loaded and materialised inside a unit-of-work scope; the
 * send loop runs after the scope is closed. Each qualifying connection is sent under a grasp, send
 * and release sequence. A refused lock is reported as an error and the loop moves on. An exception
 * from the send ends the run once the lock has been released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;

    using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.LogicLayer.Synchronization
{
    /// <summary>
    /// Sends reports for one organisation when ForCompany has been called, otherwise for every
    /// non-archive, available, sync-enabled connection.
    /// </summary>
    public class ReportingSendSyncActivity : Activity, IForCompanyActivity
    {
        /// <summary>
        /// Set by ForCompany. While _company.IsNull() is true, InnerRun sends for every connection
        /// the general query returns.
        /// </summary>
        private ICompany _company;
        private IFsgsSyncService _syncService;
        private IFsgsDalFacade _dalFacade;
        private IFsgsUoWService _uowService;
        private ISyncLockRepository _syncLockRepository;

        public ReportingSendSyncActivity(IFsgsSyncService syncService, IFsgsDalFacade dalFacade, IFsgsUoWService uowService, ISyncLockRepository syncLockRepository)
        {
            _syncService = syncService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _syncLockRepository = syncLockRepository;
        }

        /// <summary>
        /// Takes effect on the next run. InnerRun never clears the value, so every later run of the
        /// same instance stays limited to this company.
        /// </summary>
        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            List<IConnection> syncConnections = new List<IConnection>();

            // The scope covers only loading connections; sending happens outside it.
            using (_uowService.GetScope())
            {
                if (_company.IsNull())
                {
                    var query = new FsgsConnectionQueryParam()
                    {
                        ForArchiveCompany = false,
                        IsAvailable = true,
                        AllowSync = true
                    };
                    // ToList materialises the result while the scope is still open, so the loop
                    // below does not enumerate a query after the scope is disposed.
                    syncConnections = _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();
                }
                else
                    syncConnections = _dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam() { CompanyIdentifiers = new Guid[] { _company.Identifier } }).ToList();
            }

            // Several connections of one company are handled in sequence, and each grasps and
            // releases the same organisation lock in turn.
            foreach (IConnection i in syncConnections)
            {
                // Required because the single-organisation query does not filter on sync
                // permission.
                if (i.Company.IsAllowSync && !String.IsNullOrEmpty(i.Company.SyncIdentifier))
                {
                    // The lock timeout is the send-only duration.
                    if (_syncLockRepository.GraspLock(ModuleType.Fsgs, i.Company.SyncIdentifier, Properties.Settings.Default.SyncLockSendMinutes))
                    {
                        try
                        {
                            // The lambda reads IsHalted each time it is called, so a stop
                            // requested during a long send is seen by the sync service at its next
                            // check.
                            _syncService.SendReporting(i, progress, () => IsHalted);
                        }
                        finally
                        {
                            // Released in finally so an exception during sending still frees the
                            // organisation.
                            _syncLockRepository.ReleaseLock(ModuleType.Fsgs, i.Company.SyncIdentifier);
                        }
                    }
                    else
                        progress.ReportError(String.Format(Resources.Fsgs.Text.SyncLocked, i.Company.TitleWithComment));
                }
            }
        }
    }
}
