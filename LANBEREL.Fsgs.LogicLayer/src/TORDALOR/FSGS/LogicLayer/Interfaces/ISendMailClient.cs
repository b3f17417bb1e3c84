/*
 * Disposable mail sending client authenticated per connection. It creates a transfer or selects
 * one by its long id, reports the length already uploaded, and sends message data from a Stream.
 */
using System;
using System.IO;
using LANBEREL.Fsgs.DAL.Entities;

namespace TORDALOR.FSGS.LogicLayer.Interfaces
{
    public interface ISendMailClient : IDisposable
    {
        long GetUploadedLength();

        void SetTransfer(long transferId);

        long CreateTransfer();

        void SendMessage(Stream data);

        bool IsAuthenticated { get; }

        void Authenticate(IConnection connection);
    }
}
