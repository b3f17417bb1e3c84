/*
 * Exposes one application-scoped connection string through a single shared, synchronized settings
 * instance; callers read it through Default.
 */
namespace LANBEREL.OrgStructure.DAL.Implementation.Properties {
    
    
    /// <summary>
    /// Settings of the org structure store: the connection string of the program's database.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the new instance so that threads share one thread-safe settings
        /// object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application scope makes this value read-only at run time; the default attribute supplies
        /// it when configuration has no entry.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=(local);Initial Catalog=LANBEREL.DB;Integrated Security=True")]
        public string LANBEREL_DBConnectionString {
            get {
                // The indexer key must match the property name exactly for the lookup to find this
                // setting.
                return ((string)(this["LANBEREL_DBConnectionString"]));
            }
        }
    }
}
