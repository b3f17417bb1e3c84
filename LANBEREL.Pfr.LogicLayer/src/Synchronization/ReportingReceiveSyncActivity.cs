/*
 * Sends PFR reporting for one company connection, but only while holding that company's sync lock.
 * The override takes the lock, hands the send to the sync service, and frees the lock afterwards.
 */
using System;
using LANBEREL.Infrastructure.DAL.SyncBlocking;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Properties;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using Text = LANBEREL.Resources.Pfr.Text;

namespace LANBEREL.Pfr.LogicLayer.Synchronization {
	public class ReportingReceiveSyncActivity : AbstractReportingSyncActivity, IForCompanyActivity {
		public ReportingReceiveSyncActivity(IPfrSyncService syncService, IPfrDalFacade dalFacade, IPfrUoWService uowService, ISyncLockRepository syncLockRepository)
			: base(syncService, dalFacade, uowService, syncLockRepository) {
		}

		protected override void RunReportingSyncAction(IConnection connection, IProgressReport progress, Func<bool> isHalted) {
			// The lock is keyed by module and the company's sync identifier, and is requested for
			// the configured receive minutes.
			if (_syncLockRepository.GraspLock(ModuleType.Pfr, connection.Company.SyncIdentifier, Settings.Default.SyncLockReceiveMinutes)) {
				try {
					_syncService.ReceiveReporting(connection, progress, isHalted);
				}
				finally {
					// The release is in a finally block, so the lock is freed even when the
					// receive throws.
					_syncLockRepository.ReleaseLock(ModuleType.Pfr, connection.Company.SyncIdentifier);
				}
			}
			else {
				// When the lock can't be taken, nothing is received, and the progress report gets
				// an error naming the company.
				progress.ReportError(String.Format(Text.SyncLocked, connection.Company.CompanyFullName));
			}

		}
	}
}
