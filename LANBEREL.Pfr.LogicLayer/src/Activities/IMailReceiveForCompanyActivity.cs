/*
 * Per-company activity contract carrying the same two mail counters as IMailReceiveActivity:
 * messages received and messages not received.
 */
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public interface IMailReceiveForCompanyActivity : IForCompanyActivity
    {
        int ReceivedMessagesCount { get; }
        int NotReceivedMessagesCount { get; }
    }
}
