/*
 * Receives mail over WCF by checking a message service for new mail and downloading message data
 * from an active transfer into the caller's stream. Once the data is copied, it hashes the whole
 * stream with MD5 and passes the hash to CompleteTransfer to finish the transfer. The info service
 * proxy is created lazily, opened once and cached, then disposed in InnerDispose.
 */
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using System.IO;
using System.Security.Cryptography;
using LANBEREL.InfoServiceProxy.InfoService;
using TORDALOR.Utility.Misc;
using System.ServiceModel;

namespace TORDALOR.FSGS.LogicLayer.Infrastructure.Wcf
{
	internal class WcfReceiveMailClient: WcfMsgClient,  IReceiveMailClient
	{
		private IWCFProxyHelper<InfoServiceClient, IInfoService> _infoClient;
		public WcfReceiveMailClient(IFsgsSettingsService settings, IWcfFactory wcfFactory, CryptMode cryptMode, ICryptInfoFactory cryptInfoFactory)
			: base(settings, wcfFactory, cryptMode, cryptInfoFactory)
		{ }

		protected InfoServiceClient InfoClient
		{
			get
			{
				// The proxy is built on first access from the primary and alternative server
				// address pairs, then kept for every later call.
				if (_infoClient == null)
				{
					var server = GetServerAddress();
					var alternatveServerInfo = GetAlternativeServerAddress();
					_infoClient = _wcfFactory.CreateInfoServiceProxy(server.Item1, server.Item2, alternatveServerInfo.Item1, alternatveServerInfo.Item2);
					_infoClient.Proxy.Open();
				}
				return _infoClient.Proxy;
			}
		}

		public bool HaveNewMessages(string email, string thumbprint)
		{
			return InfoClient.HaveNewMessages(email, thumbprint);
		}

		public int GetNewMessagesCount(string email, string thumbprint)
		{
			return InfoClient.GetNewMessagesCount(email, thumbprint);
		}

		public bool SupportsDownload
		{
			get
			{
				return true;
			}
		}

		public void SetTransfer(long transferId)
		{
			MessageClient.SetActiveTransfer(transferId);
		}

		public long[] GetTransfers()
		{
			// Only transfers with direction Output are requested.
			return MessageClient.GetActiveTransfers(System.ServiceModel.Description.MessageDirection.Output);
		}

		public void ReceiveMessage(Stream data, long offset)
		{
			// A negative offset is clamped to zero, so -5 becomes 0.
			offset = (offset > 0) ? offset : 0;
			byte[] hash;
			using (Stream buffer = MessageClient.ReceiveMessage(offset))
			{
				buffer.StreamCopyTo(data, 4096, null, null);
			}
			// Rewinding is required because the hash covers the whole stream from position 0,
			// including any bytes it held before the copy, so data must be seekable.
			data.Position = 0;
			hash = (new MD5CryptoServiceProvider()).ComputeHash(data);
			MessageClient.CompleteTransfer(hash);
		}

		protected override void InnerDispose()
		{
			// This is null if InfoClient was never read, so there is nothing to dispose.
			if (_infoClient != null)
			{
				_infoClient.Dispose();
			}
		}

	}
}
