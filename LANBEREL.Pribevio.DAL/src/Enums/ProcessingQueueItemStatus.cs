namespace LANBEREL.Pribevio.DAL.Enums
{
    /// <summary>
    /// Задает состояние элемента очереди обработки
    /// </summary>
    public enum ProcessingQueueItemStatus : byte
    {
        /// <summary>
        /// Загрузка документа
        /// </summary>
        Downloading = 0,
        /// <summary>
        /// Обработка завершена
        /// </summary>
        Ready = 1,
        /// <summary>
        /// Error and Hide are fixed at 2 and 3 because the type is stored as a byte.
        /// </summary>
        Error = 2,
        Hide = 3,

        New,
        Processed,
        ProcessingFail,
        Temporary,
    }

}
