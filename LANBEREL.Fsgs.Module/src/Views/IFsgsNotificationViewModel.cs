/*
 * Read-only contract for a closable notification view model; every field is a string, so dates and
 * identifiers arrive already formatted for display.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    public interface IFsgsNotificationViewModel : IWithCommandsViewModel, INotifyCanCloseChanged
    {
        string NotificationType { get; }
        /// <summary>
        /// HasSendDate tells whether SendDate carries a value to show.
        /// </summary>
        bool HasSendDate { get; }
        string SendDate { get; }
        string ExchangeID { get; }
        string DocumentType { get; }

        string SenderType { get; }
        string SenderName { get; }
        string SenderId { get; }

        string ReceiverType { get; }
        string ReceiverName { get; }
        string ReceiverId { get; }
    }
}
