namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    using LANBEREL.Infrastructure.Interface;
    using LANBEREL.Repository.Activities;

    /// <summary>
    /// Активность по приему почты для компании
    /// </summary>
    public interface IMailReceiveForCompanyActivity : IForCompanyActivity, IActivity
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
