/*
 * Message sending state as sequential int values 0 to 3.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.DAL.Enums
{
    public enum MessageSendingStatus : int
    {
        None = 0,
        Sent = 1,
        Received = 2,
        SendReady = 3
    }       
}
