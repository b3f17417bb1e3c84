/*
 * Disposable mail receiving client authenticated per connection. It reports whether new messages
 * exist, or how many, for an email and thumbprint, and lists transfer ids as longs. SetTransfer
 * selects one transfer, and ReceiveMessage writes it into a Stream from a given offset.
 */
using System;
using System.IO;
using LANBEREL.Fsgs.DAL.Entities;

namespace TORDALOR.FSGS.LogicLayer.Interfaces
{
    public interface IReceiveMailClient : IDisposable
    {
        bool HaveNewMessages(string email, string thumbprint);

        int GetNewMessagesCount(string email, string thumbprint);

        bool SupportsDownload { get; }

        void SetTransfer(long transferId);

        long[] GetTransfers();

        void ReceiveMessage(Stream data, long offset);

        bool IsAuthenticated { get; }

        void Authenticate(IConnection connection);
    }
}
