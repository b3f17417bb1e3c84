/*
 * Receives reporting from the synchronization server for a set of connections, one after another.
 * The set is loaded inside a unit-of-work scope. It holds every available, non-archive connection
 * with sync allowed or, after ForCompany, only the connections of that company. Each connection
 * whose company allows sync and has a sync identifier is processed under its own receive lock. A
 * busy lock only reports an error, and the loop moves on to the next connection.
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
    public class ReportingReceiveSyncActivity : Activity, IForCompanyActivity
    {
        private ICompany _company;
        private IFsgsSyncService _syncService;
        private IFsgsDalFacade _dalFacade;
        private IFsgsUoWService _uowService;
        private ISyncLockRepository _syncLockRepository;

        public ReportingReceiveSyncActivity(IFsgsSyncService syncService, IFsgsDalFacade dalFacade, IFsgsUoWService uowService, ISyncLockRepository syncLockRepository)
        {
            _syncService = syncService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _syncLockRepository = syncLockRepository;
        }

        /// <summary>
        /// This restricts later runs to the given company; while the field is null, all
        /// sync-enabled connections are used.
        /// </summary>
        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            List<IConnection> syncConnections = new List<IConnection>();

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
                    // ToList loads the connections while the scope is still open, so the loop
                    // below works on the loaded list.
                    syncConnections = _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();
                }
                else
                    syncConnections = _dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam() { CompanyIdentifiers = new Guid[] { _company.Identifier } }).ToList();
            }

            foreach (IConnection i in syncConnections)
            {
                // This is checked here because the company-specific query does not filter on sync
                // permission.
                if (i.Company.IsAllowSync && !String.IsNullOrEmpty(i.Company.SyncIdentifier))
                {
                    // Only the receive lock minutes are used as the lock duration.
                    if (_syncLockRepository.GraspLock(ModuleType.Fsgs, i.Company.SyncIdentifier, Properties.Settings.Default.SyncLockReceiveMinutes))
                    {
                        try
                        {
                            // The halt check is passed as a delegate, so the service reads the
                            // current halt state while it runs.
                            _syncService.ReceiveReporting(i, progress, () => IsHalted);
                        }
                        finally
                        {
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
