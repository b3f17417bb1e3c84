namespace TORDALOR.Crypto.Properties {
    
    
    /// <summary>
    /// Настройки криптографического слоя (секция TORDALOR.Crypto.Properties.Settings файла
    /// конфигурации приложения).
    /// </summary>
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Где искать хранилища сертификатов: у текущего пользователя или у компьютера.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CurrentUser")]
        public global::System.Security.Cryptography.X509Certificates.StoreLocation StoreLocation {
            get {
                return ((global::System.Security.Cryptography.X509Certificates.StoreLocation)(this["StoreLocation"]));
            }
        }
        
        /// <summary>
        /// Отпечатки сертификатов серверов, с которыми обмен запрещен, через ";".
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string IllegalTransportServers {
            get {
                return ((string)(this["IllegalTransportServers"]));
            }
        }
    }
}
