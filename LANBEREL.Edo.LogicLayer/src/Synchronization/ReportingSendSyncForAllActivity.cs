/*
 * Sends reporting to the server for one chosen company or for every available, non-archived,
 * sync-enabled connection. Connections are read in a read-only unit-of-work scope first. Each one
 * is then processed under the company sync lock with SendReporting, and the lock is released in a
 * finally block even when sending throws. The exception itself is not caught here, so it ends the
 * loop for the remaining connections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Edo.LogicLayer.Synchronization
{
    internal class ReportingSendSyncForAllActivity : Activity, IForCompanyActivity
    {
        /// <summary>
        /// This is assigned by ForCompany. A null value selects the all-connections query in
        /// InnerRun.
        /// </summary>
        private ICompany _company;
        private IEdoDalFacade _dalFacade;
        private IEdoUoWService _uowService;
        private IEdoSyncService _syncService;
        private ISyncLockRepository _syncLockRepository;

        public ReportingSendSyncForAllActivity(IEdoDalFacade dalFacade, IEdoUoWService uowService, IEdoSyncService syncService,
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

            // Loading happens entirely inside this scope. ToList copies the results so the loop
            // below can run after the scope is disposed.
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
                    // Only the company identifier is filtered here, unlike the all-connections
                    // query.
                    connections =
                        _dalFacade.Repositories.ConnectionRepository.Query(new LANBEREL.Edo.DAL.EdoConnectionQueryParam()
                                                                  {
                                                                      CompanyIdentifiers = new Guid[] {_company.Identifier}
                                                                  }).ToList();
                }
            }

            foreach (LANBEREL.Edo.DAL.Entities.IConnection connection in connections)
            {
                // Connections of companies that do not allow sync, or that have no SyncIdentifier,
                // are skipped without any report.
                if (connection.Company.IsAllowSync && !String.IsNullOrEmpty(connection.Company.SyncIdentifier))
                {
                    // SyncLockSendMinutes is used as the lock lifetime. A failed grasp reports
                    // SyncLocked for that company, and the loop continues.
                    if (_syncLockRepository.GraspLock(LANBEREL.Repository.Enums.ModuleType.Edo,
                        connection.Company.SyncIdentifier, Properties.Settings.Default.SyncLockSendMinutes))
                    {
                        try
                        {
                            // The IsHalted lambda gives SendReporting a way to see that this
                            // activity was halted mid-run.
                            _syncService.SendReporting(connection, progress, () => this.IsHalted);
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
