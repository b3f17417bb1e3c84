namespace LANBEREL.Utility.ApplicationArgs
{
    /// <summary>
    /// Arguments with which the shell starts a new copy of itself to replace the running one.
    /// </summary>
    public enum CommandArgs
    {
        /// <summary>
        /// Restore of a database backup, recorded as a pending action before the restart.
        /// </summary>
        b,

        /// <summary>
        /// Plain restart, for example after the colour scheme was rolled back.
        /// </summary>
        RestartApplication,

        /// <summary>
        /// Restart that shows the data migration.
        /// </summary>
        ShowMigration
    }
}
