/*
 * Exchange statuses backed by a byte, with display names from Text; values follow declaration
 * order, from Created as 0 to Unpacked as 31.
 */
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.DAL.Enums
{
  [FriendlyName(typeof(Text))]
  public enum DocumentExchangeStatus : byte
  {
    Created,
    Signed,
    PacketSended,
    ConfirmReceived,
    ProtocolReceived,
    TicketSended,
    Done,
    Error,
    DoneWithErrors,
    ErrorUnhandledMessage,
    /// <summary>
    /// None is 10, not 0, so a default value reads as Created.
    /// </summary>
    None,
    Delivered,
    Accepted,
    Confirmed,
    ServerError,
    Stopped,
    SendError,
    HasError,
    NotValidate,
    ProcessingDocument,
    LetterConfirmed,
    LetterConfirmMessageAccepted,
    Checking,
    Deleted,
    New,
    PartlyAccepted,
    Prepare,
    Processed,
    Queued,
    Received,
    Rejected,
    Unpacked
  }
}
