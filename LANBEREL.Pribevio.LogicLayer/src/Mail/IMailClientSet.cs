namespace LANBEREL.Pribevio.LogicLayer.Mail
{
    /// <summary>
    /// Интерфейс объекта для получения клиента почты
    /// </summary>
    public interface IMailClientSet
    {
        /// <summary>
        /// Клиент для отправки почты
        /// </summary>
        ISendMailClient SendClient { get; }

        /// <summary>
        /// Клиент получения писем
        /// </summary>
        IReceiveMailClient ReceiveClient { get; }
    }
}
