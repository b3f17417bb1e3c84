/*
 * Region names for the admin program's main-window tabs, added to the shared set inherited from
 * the infrastructure RegionsNames; every value carries the "adm:" prefix to keep it apart from the
 * inherited names.
 */
namespace LANBEREL.Admin.LogicLayer.Constants
{
    /// <summary>
    /// Регионы программы администрирования (вкладки главного окна) вдобавок к общим.
    /// </summary>
    public class RegionsNames : LANBEREL.Infrastructure.Interface.RegionsNames
    {
        /// <summary>
        /// Each constant is used as a key to find the region, so a view registered under a
        /// different string will not appear in it.
        /// </summary>
        public const string ACCESS_SETTINGS_REGION = "adm:AccessSettingsRegion";

        public const string USER_ACCESS_SETTINGS_REGION = "adm:UserAccessSettingsRegion";

        public const string MIGRATION_SETTINGS_REGION = "adm:MigrationSettingsRegion";

        public const string IMPORT_COMPANIES_REGION = "adm:ImportCompaniesRegion";

        public const string CLEANUP_DATABASE_REGION = "adm:CleanupDatabaseRegion";
    }
}
