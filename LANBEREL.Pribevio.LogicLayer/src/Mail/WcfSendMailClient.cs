/*
 * Uploads mail over WCF through the inherited Client. A transfer is created or selected, and the
 * server can report how many bytes it already holds. After the data is sent, an MD5 hash of the
 * whole stream completes the transfer.
 */
using System.IO;
using System.Security.Cryptography;
using LANBEREL.Pribevio.LogicLayer.Mail.Common;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository;
using LANBEREL.Utility.Crypto;

namespace LANBEREL.Pribevio.LogicLayer.Mail
{
    internal class WcfSendMailClient: WcfClient, ISendMailClient
    {
        public WcfSendMailClient(IPribevioSettingsService settings, IVariableResources varRes, IWcfFactory wcfFactory, ICryptInfoFactory cryptInfoFactory)
            : base(settings, varRes, wcfFactory, cryptInfoFactory)
        {
        }

        #region ISendMailClient
        
        public long GetUploadedLength()
        {
            return Client.GetMessageLength();
        }

        public void SetTransfer(long transferId)
        {
            Client.SetActiveTransfer(transferId);
        }

        public long CreateTransfer()
        {
            return Client.CreateTransfer();
        }

        public void SendMessage(Stream data)
        {
            Client.SendMessage(data);
            
            // Rewinds after sending so the hash covers the stream from its start. The stream must
            // therefore be seekable.
            data.Position = 0;
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(data);
            Client.CompleteTransfer(hash);
        }
        #endregion
    }
}
