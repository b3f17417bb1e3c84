/*
 * Syncs contractor data for one company or for every eligible connection, one connection at a
 * time. Connections are loaded inside a read-only unit-of-work scope and materialized with ToList,
 * so the list stays usable after the scope closes and before any network work begins. Each
 * connection then takes its own sync lock on the company SyncIdentifier. A busy lock reports an
 * error and moves on to the next connection rather than stopping the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.LogicLayer.Synchronization
{
    internal class ContractorsSyncForAllActivity : Activity, IForCompanyActivity
    {
        /// <summary>
        /// This is set by ForCompany. When it is left null, InnerRun processes all non-archived,
        /// available, sync-enabled connections.
        /// </summary>
        private ICompany _company;
        private Action<object> _showView;
        private IEdoDalFacade _dalFacade;
        private IEdoUoWService _uowService;
        private IEdoSyncService _syncService;
        private ISyncLockRepository _syncLockRepository;

        public ContractorsSyncForAllActivity(IEdoDalFacade dalFacade, IEdoUoWService uowService, IEdoSyncService syncService, 
            Action<object> showView,ISyncLockRepository syncLockRepository)
        {
            _syncService = syncService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _syncLockRepository = syncLockRepository;
            _showView = showView;
        }


        #region Реализация IForCompanyActivity

        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        #endregion

        #region Переопределённые методы ActivityBase

        protected override void InnerRun(IProgressReport progress)
        {
            var connections = new List<IConnection>();

            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                if (_company.IsNull())
                {// Перебрать все соединения
                    var query = new EdoConnectionQueryParam()
                    {
                        IsArchive = false,
                        IsAvailable = true,
                        IsAllowSync = true
                    };

                    // ToList forces the query to run while the scope is still open, since the list
                    // is used after the scope is disposed.
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(query).ToList();

                }
                else
                {// Получить сразу...
                    // For a specific company only the identifier filter is set, so archive,
                    // availability and sync flags are not filtered in the query. The IsAllowSync
                    // check in the loop still applies.
                    connections =
                        _dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam()
                                                                  {
                                                                      CompanyIdentifiers = new Guid[] {_company.Identifier}
                                                                  }).ToList();
                }
            }

            foreach (IConnection connection in connections)
            {
                if (connection.Company.IsAllowSync && !String.IsNullOrEmpty(connection.Company.SyncIdentifier))
                {
                    // The lock duration is fixed at 10, in the same argument position where the
                    // other sync activities pass their minute settings.
                    if (_syncLockRepository.GraspLock(LANBEREL.Repository.Enums.ModuleType.Edo,
                            connection.Company.SyncIdentifier,10))
                    {
                        try
                        {
                            // The IsHalted lambda lets the sync service check whether this
                            // activity has been halted while the contractor sync is running.
                            _syncService.SyncContractors(connection, progress, _showView, () => this.IsHalted);
                        }
                        finally
                        {
                            _syncLockRepository.ReleaseLock(LANBEREL.Repository.Enums.ModuleType.Edo,
                                connection.Company.SyncIdentifier);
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
