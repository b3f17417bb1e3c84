/*
 * Runs the send step of tax reporting synchronization for one connection's company under the same
 * per-company sync lock as the receive step. SendReporting runs only when GraspLock succeeds, and
 * the lock is always released afterwards, whether the send finishes or throws. When the lock is
 * held elsewhere, nothing is sent and a formatted error with the company's full name is reported
 * instead.
 */
using System;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Tax.LogicLayer.Synchronization
{
    /// <summary>
    /// Содержит код для выполнения отправки отчетности.
    /// </summary>    
    public class ReportingSendSyncActivity : AbstractReportingSyncActivity
    {
        public ReportingSendSyncActivity(ITaxSyncService syncService, ITaxDalFacade dalFacade, ITaxUoWService uowService, ISyncLockRepository syncLockRepository)
            : base(syncService, dalFacade, uowService, syncLockRepository)
        {
        }

        /// <summary>
        /// Выполняет отправку отчетности.
        /// </summary>
        protected override void RunReportingSyncAction(IConnection connection, IProgressReport progress, Func<bool> isHalted)
        {
            // Same lock key as the receive activity (Tax module plus company sync identifier), so
            // sending and receiving for one company are mutually excluded; the duration comes from
            // the send-specific minute setting.
            if (_syncLockRepository.GraspLock(ModuleType.Tax, connection.Company.SyncIdentifier, Properties.Settings.Default.SyncLockSendMinutes))
            {
                try
                {
                    _syncService.SendReporting(connection, progress, isHalted);
                }
                finally
                {
                    // Placed in finally so a failing SendReporting cannot leave the company
                    // locked.
                    _syncLockRepository.ReleaseLock(ModuleType.Tax, connection.Company.SyncIdentifier);
                }
            }
            else
            {
                // The message uses the same SyncLocked text as the receive step.
                progress.ReportError(string.Format(Resources.Tax.Text.SyncLocked, connection.Company.CompanyFullName));
            }
        }
    }
}
