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
	public class ReportingSendSyncActivity : AbstractReportingSyncActivity, IForCompanyActivity {
		public ReportingSendSyncActivity(IPfrSyncService syncService, IPfrDalFacade dalFacade, IPfrUoWService uowService, ISyncLockRepository syncLockRepository)
			: base(syncService, dalFacade, uowService, syncLockRepository) {
		}

		protected override void RunReportingSyncAction(IConnection connection, IProgressReport progress, Func<bool> isHalted) {
			// The send uses the same lock key as receive, so the two exclude each other, but here
			// the requested time comes from the send minutes setting.
			if (_syncLockRepository.GraspLock(ModuleType.Pfr, connection.Company.SyncIdentifier, Settings.Default.SyncLockSendMinutes)) {
				try {
					_syncService.SendReporting(connection, progress, isHalted);
				}
				finally {
					// The release is in a finally block, so the lock is freed even if the send
					// throws.
					_syncLockRepository.ReleaseLock(ModuleType.Pfr, connection.Company.SyncIdentifier);
				}
			}
			else {
				// When the lock can't be taken, the send is skipped and an error naming the
				// company is reported.
				progress.ReportError(String.Format(Text.SyncLocked, connection.Company.CompanyFullName));
			}
		}
	}
}
