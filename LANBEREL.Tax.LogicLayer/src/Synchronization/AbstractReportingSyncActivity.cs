/*
 * Gathers the connections to synchronize and runs a subclass-defined reporting sync action on each
 * eligible one. If no company has been set through ForCompany, it queries connections of
 * non-archive, available companies that allow sync; otherwise it queries only the chosen company's
 * connections. The query runs inside a unit-of-work scope with transactions disabled, and the
 * results are turned into a list inside that scope. Each connection whose company allows sync and
 * has a non-empty sync identifier goes to RunReportingSyncAction, along with a delegate that reads
 * IsHalted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.DAL;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Tax.LogicLayer.Properties;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.UnitOfWork;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Resources.Tax;
using LANBEREL.Utility.Extensions;
using LANBEREL.Tax.DAL.Services;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    /// <summary>
    /// Активити запуска синхронизации ответных документов для всех коннектов.
    /// </summary>
    public abstract class AbstractReportingSyncActivity : Activity, IForCompanyActivity
    {
        #region Члены

        /// <summary>
        /// Set by ForCompany; while it is null, InnerRun covers every eligible company.
        /// </summary>
        private ICompany _company;
        /// <summary>
        /// Protected so that subclasses can use the sync service and lock repository inside
        /// RunReportingSyncAction.
        /// </summary>
        protected ITaxSyncService _syncService;
        private ITaxDalFacade _dalFacade;
        private ITaxUoWService _uowService;
        protected ISyncLockRepository _syncLockRepository;

        #endregion

        public AbstractReportingSyncActivity(ITaxSyncService syncService,
            ITaxDalFacade dalFacade, ITaxUoWService uowService, ISyncLockRepository syncLockRepository)
        {
            _syncService = syncService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _syncLockRepository = syncLockRepository;
        }

        /// <summary>
        /// Per-connection work done by subclasses; isHalted lets long-running work check whether
        /// this activity has been halted.
        /// </summary>
        protected abstract void RunReportingSyncAction(IConnection connection, IProgressReport progress, Func<bool> isHalted);

        /// <summary>
        /// Call this before Run to limit the run to one company; passing null brings back the
        /// all-companies query.
        /// </summary>
        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            List<IConnection> connections = new List<IConnection>();

            // ToList runs inside this scope, so the loop below works on a list that is already
            // loaded after the scope is disposed.
            using (_uowService.GetScope(LANBEREL.UnitOfWork.UnitOfWorkScopeTransactionOptions.DisableTransaction))
            {
                if (_company.IsNull())
                {
                    ConnectionQueryParam queryParam = new ConnectionQueryParam()
                    {
                        // Только для рабочих компаний
                        ForArchiveCompany = false,
                        // Только активные
                        IsAvailable = true,
                        // Только для компаний, у которых разрешена синхронизация
                        AllowSync = true,
                    };

                    connections = _dalFacade.Repositories.ConnectionRepository.Query(queryParam).ToList();
                }
                else
                {
                    // This branch does not filter on availability or AllowSync, so the check in
                    // the loop is what skips a company that disallows sync.
                    connections = _dalFacade.Repositories.ConnectionRepository.Query(
                        new ConnectionQueryParam()
                        {
                            CompanyIdentifiers = new[] { _company.Identifier },
                        }).ToList();
                }

            }

            foreach (var connection in connections)
            {
                // A connection is skipped when its company disallows sync or its SyncIdentifier is
                // null or empty, because the sync lock and server calls are keyed by that
                // identifier.
                if (connection.Company.IsAllowSync && !string.IsNullOrEmpty(connection.Company.SyncIdentifier))
                {
                    // The lambda reads IsHalted each time it is called, so a Halt issued during a
                    // long action is seen by the subclass.
                    RunReportingSyncAction(connection, progress, () => IsHalted);
                }
            }
        }

    }
}
