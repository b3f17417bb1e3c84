namespace LANBEREL.Infrastructure.Interface.Enums
{
    /// <summary>
    /// Статусы сообщения в протоколе обмена
    /// </summary>
    public enum ProtocolMessageStatus
    {
        /// <summary>
        /// Неизвестный
        /// </summary>
        Unknown,

        /// <summary>
        /// Информация
        /// </summary>
        Info,

        /// <summary>
        /// Предупреждение
        /// </summary>
        Warning,

        /// <summary>
        /// Ошибка
        /// </summary>
        Error,

        /// <summary>
        /// Исключение
        /// </summary>
        Exception
    }
}
