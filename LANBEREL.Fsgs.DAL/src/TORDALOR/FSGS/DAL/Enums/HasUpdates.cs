namespace TORDALOR.FSGS.DAL.Enums
{
    /// <summary>
    /// Информация о местонахождении обновлений.
    /// </summary>
    public enum HasUpdates : byte
    {
        /// <summary>
        /// Информация недоступна.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Обновлений нет.
        /// </summary>
        No = 1,

        /// <summary>
        /// Есть обновления.
        /// </summary>
        Yes = 2,

        /// <summary>
        /// Ошибка запроса.
        /// </summary>
        Error = 3
    }
}
