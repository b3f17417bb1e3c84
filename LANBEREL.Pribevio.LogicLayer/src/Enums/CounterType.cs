namespace LANBEREL.Pribevio.LogicLayer.Enums
{
    /// <summary>
    /// Типы для подсчета в журнале мониторинга
    /// </summary>
    public enum CounterType
    {
        /// <summary>
        /// Принятые
        /// </summary>
        Accepted,

        /// <summary>
        /// Ошибки формата
        /// </summary>
        Rejected,

        /// <summary>
        /// В обработке
        /// </summary>
        Processing,

        /// <summary>
        /// Требуют внимания
        /// </summary>
        Dirty,

        /// <summary>
        /// Ошибки отправки/приема
        /// </summary>
        Error,

        /// <summary>
        /// Не обработанных
        /// </summary>
        NotProcessed,

        /// <summary>
        /// Уведомлений
        /// </summary>
        Notice,

        /// <summary>
        /// Необработанных ошибок
        /// </summary>
        UnhandledError,

        /// <summary>
        /// Непросмотренных уведомлений
        /// </summary>
        UnviewedNotification,

        /// <summary>
        /// Непросмотренных документооборотов
        /// </summary>
        UnviewedExchange,

        /// <summary>
        /// Открытых документов
        /// </summary>
        OpenDoc,

        /// <summary>
        /// Созданных документов
        /// </summary>
        CreatedDocument
    }
}
