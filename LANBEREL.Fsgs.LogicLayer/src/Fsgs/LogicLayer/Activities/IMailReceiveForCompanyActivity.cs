using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
    /// <summary>
    /// Per-company counterpart of IMailReceiveActivity, exposing the same two counters.
    /// </summary>
    public interface IMailReceiveForCompanyActivity : IForCompanyActivity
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
