/*
 * Activity contract reporting two mail counters: received messages and messages not received.
 */
using LANBEREL.Repository.Activities;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public interface IMailReceiveActivity : IActivity
    {
        int ReceivedMessagesCount { get; }        
        int NotReceivedMessagesCount { get; }
    }
}
