using LANBEREL.Repository.Activities;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    /// <summary>
    /// Mail receive activity that reports how many messages were received and how many were not.
    /// </summary>
    public interface IMailReceiveActivity : IActivity
    {
        /// <summary>
        /// Количество принятых сообщений
        /// </summary>
        int ReceivedMessagesCount { get; }

        /// <summary>
        /// Количество не принятых сообщений
        /// </summary>
        int NotReceivedMessagesCount { get; }
    }
}
