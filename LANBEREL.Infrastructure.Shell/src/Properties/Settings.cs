/*
 * Provides the application settings through one shared, synchronized instance. RenderMode is an
 * application-scoped, read-only setting loaded from configuration. When configuration does not
 * supply it, the declared default value Default is used.
 */
namespace LANBEREL.Infrastructure.Shell.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.7.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default")]
        public global::System.Windows.Interop.RenderMode RenderMode {
            get {
                // The indexer returns object, and the settings infrastructure converts the stored
                // string, hence the cast.
                return ((global::System.Windows.Interop.RenderMode)(this["RenderMode"]));
            }
        }
    }
}
