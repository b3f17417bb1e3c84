namespace LANBEREL.Utility
{
    /// <summary>
    /// Коды ошибок Windows (Win32), с которыми сравнивается NativeErrorCode.
    /// </summary>
    public enum WinErrorCodes
    {
        /// <summary>
        /// Операция отменена пользователем.
        /// </summary>
        ERROR_CANCELLED = 1223
    }
}
