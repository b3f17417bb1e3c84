/*
 * Holds the Russian-language texts written to the log for logging and profile errors and for
 * service request handling; the request and reply texts are format strings.
 */
namespace LANBEREL.Utility.Log4net.Primitives
{
    /// <summary>
    /// Texts the logging library writes.
    /// </summary>
    internal static class Messages
    {
        public const string ErrLog = "Ошибка записи в журнал";
        public const string ErrLogBehavior = "Ошибка при обработке запроса службы";
        public const string ErrLogBehaviorFaultLog = "Ошибка при записи сведений об ошибке службы";
        public const string ErrLoggerProfileLoad = "Ошибка загрузки профиля журналирования";
        public const string LoggerProfileNotFound = "Профиль журналирования не найден, сохранены настройки по умолчанию";
        public const string ExStackHeader = "Стек вызовов:";
        /// <summary>
        /// {0} takes the request text, and {0} in the next constant takes the reply.
        /// </summary>
        public const string LogBehaviorAfterReceiveRequest = "Получен запрос: {0}";
        public const string LogBehaviorBeforeSendReply = "Отправлен ответ: {0}";
    }
}
