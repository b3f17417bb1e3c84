using System.Configuration;

namespace LANBEREL.Utility.Properties
{
    public sealed partial class Settings
    {
        /// <summary>
        /// Set until the settings of an earlier version have been carried over (Upgrade) once.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool NeedUpgrade
        {
            get { return (bool)this["NeedUpgrade"]; }
            set { this["NeedUpgrade"] = value; }
        }

        /// <summary>
        /// Set when the scheme in use before a seasonal one (PreviousTheme) is to come back at the
        /// next start.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsThemeRestored
        {
            get { return (bool)this["IsThemeRestored"]; }
            set { this["IsThemeRestored"] = value; }
        }
    }
}
