/*
 * Holds module-wide names for background work, plus the row heights used for exchange items and
 * dirty items in lists.
 */
namespace LANBEREL.Fsgs.Module.Constants
{
    public static class ModuleConstants
    {
        public const string FsgsConnectionsSettingsUpdateWorkName = "fsgs:FsgsConnectionsSettingsUpdateWorkName";

        public const string FsgsFormsUpdateWorkName = "fsgs:FsgsFormsUpdateWorkName";

        public const double ExchangeInListHeight = 30.0d;
        public const double DirtyInListHeight = 60.0d;

        /// <summary>
        /// ShellLoadedEventHandler uses this value as the name of the periodic mail and sync job it
        /// schedules.
        /// </summary>
        public static string MailBackgroundWorkName = "fsgs:MailBackgroundWorkName";
    }
}
