/*
 * Message states as distinct bit values, so Sent|Error combines to 17.
 */
namespace LANBEREL.Edo.DAL.Enums
{
    public enum MessageFlags
    {
        None = 0,
        Sent = 1,
        Received = 2,
        SendReady = 4,
        Processed = 8,
        Error = 16,
        Parsed = 32,
        Hiden=64
    }
}
