/*
 * Uploads mail over WCF through the inherited MessageClient. A caller creates or selects a
 * transfer, sends the stream, and the upload is completed with an MD5 hash of that stream.
 */
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using System.IO;
using System.Security.Cryptography;

namespace TORDALOR.FSGS.LogicLayer.Infrastructure.Wcf
{
	internal class WcfSendMailClient: WcfMsgClient, ISendMailClient
	{
		public WcfSendMailClient(IFsgsSettingsService settings, IWcfFactory wcfFactory, CryptMode cryptMode, ICryptInfoFactory cryptInfoFactory)
			: base(settings, wcfFactory, cryptMode, cryptInfoFactory) { }

		public long GetUploadedLength()
		{
			return MessageClient.GetMessageLength();
		}

		public void SetTransfer(long transferId)
		{
			MessageClient.SetActiveTransfer(transferId);
		}

		public long CreateTransfer()
		{
			return MessageClient.CreateTransfer();
		}

		public void SendMessage(Stream data)
		{
			MessageClient.SendMessage(data);
			// The stream is rewound so the hash covers all of it from position 0, which requires a
			// seekable stream.
			data.Position = 0;
			var hash = (new MD5CryptoServiceProvider()).ComputeHash(data);
			MessageClient.CompleteTransfer(hash);
		}
	}
}
