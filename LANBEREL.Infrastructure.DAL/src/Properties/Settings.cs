/*
 * Exposes the data-access layer's configuration as typed properties over the standard .NET
 * application settings store, reached through one shared instance returned by Default. Each getter
 * looks up a value through the base-class indexer, using the property name as the key, and casts
 * it to the declared type. Each setter writes the value back under the same key. User-scoped
 * properties carry setters, while the four application-scoped ones (DbRootDir, AppStoreDir,
 * AttempsConnectToDb, CommandTimeout) are read-only here. When the configuration holds no value
 * for a key, the base class falls back to the attribute's default string, converted to the
 * property type.
 */
namespace LANBEREL.Infrastructure.DAL.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// The instance is built once, when the type is first used, and wrapped by Synchronized so
        /// that access through it is synchronized across threads. All code using Default shares
        /// this one object and sees the others' unsaved changes.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Callers should use this property rather than constructing Settings. A separately
        /// constructed instance is not the synchronized wrapper and holds its own loaded values.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int CertificateExpireCheckDays {
            get {
                // The string key must match a property name of this class exactly, or the indexer
                // raises SettingsPropertyNotFoundException. Renaming a property therefore means
                // renaming the key in both its getter and setter. The int cast works because the
                // provider converts the stored value, or 30 when unset, to the property's type.
                return ((int)(this["CertificateExpireCheckDays"]));
            }
            set {
                // Assigning a user-scoped value changes it in memory only. It reaches the user's
                // configuration file once Save is called on the instance, and is otherwise lost
                // when the process ends.
                this["CertificateExpireCheckDays"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ProxyUsage {
            get {
                // Returned as a bare int with a default of 1. This class attaches no meaning to
                // the numbers, so their interpretation lies with the callers.
                return ((int)(this["ProxyUsage"]));
            }
            set {
                this["ProxyUsage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyServerHost {
            get {
                return ((string)(this["ProxyServerHost"]));
            }
            set {
                this["ProxyServerHost"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8080")]
        public int ProxyServerPort {
            get {
                return ((int)(this["ProxyServerPort"]));
            }
            set {
                this["ProxyServerPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyServerLogin {
            get {
                return ((string)(this["ProxyServerLogin"]));
            }
            set {
                this["ProxyServerLogin"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyServerPassword {
            get {
                return ((string)(this["ProxyServerPassword"]));
            }
            set {
                this["ProxyServerPassword"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("update.updates.example")]
        public string UpdateServerHost {
            get {
                // The primary update host pairs with UpdateServerPort, an int defaulting to 80.
                // The alternative host further down has its own pair of settings.
                return ((string)(this["UpdateServerHost"]));
            }
            set {
                this["UpdateServerHost"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int UpdateServerPort {
            get {
                return ((int)(this["UpdateServerPort"]));
            }
            set {
                this["UpdateServerPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowMultipleInstances {
            get {
                // The default strings "True" and "False" on the bool settings are converted to
                // bool by the settings provider before this cast.
                return ((bool)(this["AllowMultipleInstances"]));
            }
            set {
                this["AllowMultipleInstances"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IsShowNotifications {
            get {
                return ((bool)(this["IsShowNotifications"]));
            }
            set {
                this["IsShowNotifications"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowNotifyAboutNewMessages {
            get {
                return ((bool)(this["AllowNotifyAboutNewMessages"]));
            }
            set {
                this["AllowNotifyAboutNewMessages"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("c:\\SPS_DB")]
        public string DbRootDir {
            // Application-scoped, so this class offers no setter. The value comes from the
            // application configuration file or the attribute default, and cannot be changed at
            // run time through this class.
            get {
                return ((string)(this["DbRootDir"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data")]
        public string AppStoreDir {
            get {
                return ((string)(this["AppStoreDir"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NeedUpgrade {
            get {
                // Defaults to true while no user value exists. Once a caller sets it to false and
                // saves, later runs read false.
                return ((bool)(this["NeedUpgrade"]));
            }
            set {
                this["NeedUpgrade"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("update2.updates.example")]
        public string UpdateServerAlternativeHost {
            get {
                return ((string)(this["UpdateServerAlternativeHost"]));
            }
            set {
                this["UpdateServerAlternativeHost"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public string UpdateServerAlternativePort {
            get {
                // Unlike UpdateServerPort, this port is typed as string with a default of "80".
                // Callers receive text and must convert it before using it as a number.
                return ((string)(this["UpdateServerAlternativePort"]));
            }
            set {
                this["UpdateServerAlternativePort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int AttempsConnectToDb {
            get {
                // Read-only count defaulting to 10. The property name doubles as the configuration
                // key, so a config entry must use exactly the same spelling.
                return ((int)(this["AttempsConnectToDb"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CanEditInn {
            get {
                return ((bool)(this["CanEditInn"]));
            }
            set {
                this["CanEditInn"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4.0.5450.0")]
        public string LastNotifiedVersion {
            get {
                // Kept as a string rather than a Version, so any comparison with other versions
                // depends on how the caller parses it.
                return ((string)(this["LastNotifiedVersion"]));
            }
            set {
                this["LastNotifiedVersion"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1753-01-01")]
        public global::System.DateTime LastNewsDate {
            get {
                // The settings provider converts the stored value to DateTime, including the
                // attribute's default string when nothing has been saved.
                return ((global::System.DateTime)(this["LastNewsDate"]));
            }
            set {
                this["LastNewsDate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int CommandTimeout {
            get {
                // Read-only int defaulting to 60. The unit is not stated here, and callers decide
                // how the value is applied.
                return ((int)(this["CommandTimeout"]));
            }
        }
    }
}
