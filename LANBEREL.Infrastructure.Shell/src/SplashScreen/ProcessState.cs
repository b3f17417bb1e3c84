namespace LANBEREL.Infrastructure.Shell.SplashScreen
{
    /// <summary>
    /// Состояния выполнения процесса
    /// </summary>
    public enum ProcessState
    {
        /// <summary>
        /// Начат
        /// </summary>
        Started,
        /// <summary>
        /// Завершён
        /// </summary>
        Completed,
        /// <summary>
        /// Отменён
        /// </summary>
        Canceled,

        /// <summary>
        /// Has no description; it is the only value after Canceled.
        /// </summary>
        Continue
    }
}
