/*
 * Receives reporting from the server for one company or for every eligible connection. Connections
 * are loaded in a read-only scope first. Then, for each sync-enabled connection with a
 * SyncIdentifier, it takes the company sync lock, calls ReceiveReporting, and releases the lock in
 * a finally block. A lock held elsewhere produces an error for that company, and the loop
 * continues with the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Synchronization
{
    internal class ReportingReceiveSyncForAllActivity : Activity, IForCompanyActivity
    {
        /// <summary>
        /// A null value means all connections that are not archived, are available and allow sync.
        /// Set it through ForCompany before Run.
        /// </summary>
        private ICompany _company;
        private IEdoDalFacade _dalFacade;
        private IEdoUoWService _uowService;
        private IEdoSyncService _syncService;
        private ISyncLockRepository _syncLockRepository;

        public ReportingReceiveSyncForAllActivity(IEdoDalFacade dalFacade, IEdoUoWService uowService, IEdoSyncService syncService,
            ISyncLockRepository syncLockRepository)
        {
            _syncService = syncService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _syncLockRepository = syncLockRepository;
        }


        #region Реализация IForCompanyActivity

        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        #endregion

        #region Переопределённые методы ActivityBase

        protected override void InnerRun(LANBEREL.Repository.ProgressReport.IProgressReport progress)
        {
            var connections = new List<LANBEREL.Edo.DAL.Entities.IConnection>();

            // This scope only covers loading. ToList materializes the connections, so they remain
            // usable after the scope is disposed and while each lock is held.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                if (_company.IsNull())
                {// Перебрать все соединения
                    var query = new LANBEREL.Edo.DAL.EdoConnectionQueryParam()
                    {
                        IsArchive = false,
                        IsAvailable = true,
                        IsAllowSync = true
                    };

                    connections = _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();

                }
                else
                {// Получить сразу...
                    // The single-company query filters by identifier alone, so an archived or
                    // unavailable connection of that company is still returned.
                    connections =
                        _dalFacade.Repositories.ConnectionRepository.Query(new LANBEREL.Edo.DAL.EdoConnectionQueryParam()
                                                                  {
                                                                      CompanyIdentifiers = new Guid[] {_company.Identifier}
                                                                  }).ToList();
                }
            }

            foreach (LANBEREL.Edo.DAL.Entities.IConnection connection in connections)
            {
                // IsAllowSync is rechecked for each company because the single-company query does
                // not filter on it.
                if (connection.Company.IsAllowSync && !String.IsNullOrEmpty(connection.Company.SyncIdentifier))
                {
                    // The lock lifetime comes from SyncLockReceiveMinutes, the same setting
                    // CompanyParametersSyncActivity adds into its longer lock.
                    if (_syncLockRepository.GraspLock(LANBEREL.Repository.Enums.ModuleType.Edo,
                            connection.Company.SyncIdentifier, Properties.Settings.Default.SyncLockReceiveMinutes))
                    {
                        try
                        {
                            // Passing IsHalted as a callback lets a halt request reach the service
                            // during a receive.
                            _syncService.ReceiveReporting(connection, progress, () => this.IsHalted);
                        }
                        finally
                        {
                            _syncLockRepository.ReleaseLock(LANBEREL.Repository.Enums.ModuleType.Edo, connection.Company.SyncIdentifier);
                        }
                    }
                    else
                    {

                        progress.ReportError(String.Format(LANBEREL.Resources.Edo.Text.SyncLocked, connection.Company.CompanyFullName));
                    }
                }
            }

        }

        #endregion
    }
}
