namespace LANBEREL.Utility.WPF.NotifyIcon
{
    /// <summary>
    /// The system symbol shown in a balloon tip.
    /// </summary>
    public enum BalloonIcon
    {
        None,
        Info,
        Error
    }
}
