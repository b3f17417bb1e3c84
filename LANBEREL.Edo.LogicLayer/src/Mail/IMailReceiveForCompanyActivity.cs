/*
 * Company-level counterpart of IMailReceiveActivity with the same received and not-received
 * counters.
 */
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Edo.LogicLayer.Mail
{
    public interface IMailReceiveForCompanyActivity : IForCompanyActivity, IActivity
    {
        int ReceivedMessagesCount { get; }
        int NotReceivedMessagesCount { get; }
    }
}
