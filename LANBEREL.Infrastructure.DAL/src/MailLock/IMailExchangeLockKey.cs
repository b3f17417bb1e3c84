namespace LANBEREL.Infrastructure.DAL.MailLock
{
    /// <summary>
    /// Интерфейс ключа блокировки обмена для модуля
    /// </summary>
    /// <remarks>
    /// Ключа блокировки должны уникализировать от кого пакет, кем создан (передающая система), индекс пакета
    /// </remarks>
    public interface IMailExchangeLockKey
    {
        /// <summary>
        /// Строковое представление
        /// </summary>
        string StringRepresentation { get; }
    }
}
