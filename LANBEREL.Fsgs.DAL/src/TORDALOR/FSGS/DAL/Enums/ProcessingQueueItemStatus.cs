namespace TORDALOR.FSGS.DAL.Enums
{
    /// <summary>
    /// Представляет состояние элемента очереди на обработку.
    /// </summary>
    public enum ProcessingQueueItemStatus : byte
    {
        /// <summary>
        /// Перемещается.
        /// </summary>
        Downloading = 0,

        /// <summary>
        /// Готов к обработке.
        /// </summary>
        Ready = 1,

        /// <summary>
        /// При обработке произошла ошибка.
        /// </summary>
        Error = 2,

        /// <summary>
        /// Перенесенные в приватную папку сров (из монитора)
        /// </summary>
        Hide = 3
    }
}
