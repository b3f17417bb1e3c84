// Stand-in for the migration of an earlier program version's data (its migration file and the
// module stores it fills are not part of this build): no migration is found, and a run reports so.
using LANBEREL.Infrastructure.LogicLayer.Services.Migration.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    public class MigrationService : IMigrationService
    {
        public bool NeedMigration
        {
            get { return false; }
        }

        public IMigrationResult RunMigration(IProgressReport progressReport, NeedCancelDelegate needCancel, MigrationSettings settings)
        {
            progressReport.ReportError("Нет данных для миграции");
            return new MigrationResult { IsSuccess = false };
        }
    }
}
