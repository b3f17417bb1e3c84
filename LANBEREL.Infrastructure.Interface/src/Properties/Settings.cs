/*
 * Keeps one user-scoped setting, the certificate check policy, stored by ApplicationSettingsBase
 * under the key CertificateCheckPolicy2 and reached through the shared Default instance.
 */
namespace LANBEREL.Infrastructure.Interface.Properties {
    
    /// <summary>
    /// Настройки сборки интерфейса инфраструктуры
    /// </summary>
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so that reads and writes from different threads are
        /// thread-safe; all callers share this one object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Политика проверки сертификатов
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Chain")]
        public global::LANBEREL.Infrastructure.Interface.Enums.CertificateCheckPolicy CertificateCheckPolicy2 {
            get {
                // With no saved user value, this yields the attribute's default, Chain.
                return ((global::LANBEREL.Infrastructure.Interface.Enums.CertificateCheckPolicy)(this["CertificateCheckPolicy2"]));
            }
            set {
                // This changes only the in-memory value; it is written to the user's settings when
                // Save is called.
                this["CertificateCheckPolicy2"] = value;
            }
        }
    }
}
