/*
 * Runs the receive step of tax reporting synchronization for one connection's company, guarded by
 * a per-company sync lock. The lock is taken for a configured number of minutes, ReceiveReporting
 * runs, and the lock is released even if that call throws. If the lock cannot be grasped, the
 * receive is skipped and an error naming the company goes to the progress report.
 */
using System;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.Activities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    /// <summary>
    /// Содержит код для выполнения подтверждений получения отчетности.
    /// </summary>
    public class ReportingReceiveSyncActivity : AbstractReportingSyncActivity
    {
        public ReportingReceiveSyncActivity(ITaxSyncService syncService, ITaxDalFacade dalFacade, ITaxUoWService uowService, ISyncLockRepository syncLockRepository)
            : base(syncService, dalFacade, uowService, syncLockRepository)
        {
        }

        /// <summary>
        /// Выполняет получение подтверждений докумнетов.
        /// </summary>
        protected override void RunReportingSyncAction(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
            // The lock key is the Tax module plus the company's sync identifier, and the third
            // argument is the receive-specific minute setting.
            if (_syncLockRepository.GraspLock(ModuleType.Tax, connection.Company.SyncIdentifier, Properties.Settings.Default.SyncLockReceiveMinutes))
            {
                try
                {
                    _syncService.ReceiveReporting(connection, progress, isHalted);
                }
                finally
                {
                    // Runs in finally, so the lock is freed even when ReceiveReporting throws; it
                    // is reached only after the lock was grasped.
                    _syncLockRepository.ReleaseLock(ModuleType.Tax, connection.Company.SyncIdentifier);
                }
            }
            else
            {
                // There is no retry: the activity ends after reporting that the company's sync is
                // locked.
                progress.ReportError(string.Format(Resources.Tax.Text.SyncLocked, connection.Company.CompanyFullName));
            }
        }
    }
}
