/*
 * Contract for a migration that reports whether it is needed and runs with progress reporting, a
 * cancellation callback and settings.
 */
using LANBEREL.Infrastructure.LogicLayer.Services.Migration.Utility;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
	public interface IMigrationService
	{
		bool NeedMigration { get; }
		IMigrationResult RunMigration(IProgressReport progressReport, NeedCancelDelegate needCancel, MigrationSettings settings);
	}
}
