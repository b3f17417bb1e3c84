namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    using LANBEREL.Repository.Activities;

    /// <summary>
    /// Активность по приему почты
    /// </summary>
    public interface IMailReceiveActivity : IActivity
    {
        /// <summary>
        /// Количество полученных необработанных сообщений
        /// </summary>
        int NotReceivedMessagesCount { get; }

        /// <summary>
        /// Количество успешно принятых сообщений
        /// </summary>
        int ReceivedMessagesCount { get; }
    }
}
