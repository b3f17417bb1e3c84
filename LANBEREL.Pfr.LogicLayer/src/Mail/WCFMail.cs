/*
 * Exchanges PFR mail with the transport server's message service over WCF, filling in the send,
 * receive and check steps of MailClientBase. Sending and receiving each build a fresh
 * message-service proxy, hand its IDisposable to the base, then open it and authenticate by
 * signing a random challenge with the director's certificate. Sending opens a transfer, streams
 * the MIME content and closes the transfer with its MD5. Receiving reads transfer IDs loaded at
 * init, and the call that closes each transfer is returned for later. Checking uses a short-lived
 * info-service proxy instead.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Description;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Net.MIME;
using TORDALOR.Utility.Misc;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.InfoServiceProxy.MsgService;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using PfrDAL = LANBEREL.Pfr.DAL;
using PfrEntity = LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.Mail
{
	/// <summary>
	/// Клиент обмена сообщениями через сервис сообщений транспортного сервера (WCF)
	/// </summary>
	sealed class WCFMail : MailClientBase
	{
		private readonly IWcfFactory _wcfFactory;
		private readonly ICryptInfoFactory _cryptInfoFactory;
		private readonly bool _useAlternativeServer;
		/// <summary>
		/// Server IDs of pending outgoing transfers, filled by InitReceiveClient and indexed by
		/// ReceiveMessage; a null reply becomes an empty array, so it is never null.
		/// </summary>
		private long[] _transfers = new long[0];

		public WCFMail(PfrEntity.IConnection con, IPfrSettingsService settingsService, IStatusUpdater statusUpdater,
			PfrDAL.IPfrDalFacade dalFacade, PfrDAL.IPfrUoWService uowService, IPfrReportingStatisticRepository reportingStatistic,
			IWcfFactory wcfFactory, ILoggerFacade logger, ICryptInfoFactory cryptInfoFactory, bool useAlternativeServer)
			: base(con, settingsService, statusUpdater, dalFacade, uowService, reportingStatistic, logger)
		{
			_wcfFactory = wcfFactory;
			_cryptInfoFactory = cryptInfoFactory;
			_useAlternativeServer = useAlternativeServer;
		}

		public override string Description
		{
			get { return "WCF"; }
		}

		private IWCFProxyHelper<MsgServiceClient, IMsgService> MsgProxy { get; set; }

		private MsgServiceClient Client
		{
			get { return MsgProxy.Proxy; }
		}

		/// <summary>
		/// Passes the alternative address only when the alternative server is enabled, keeps the
		/// proxy in MsgProxy so Client can reach it, and leaves disposal to the caller.
		/// </summary>
		private IDisposable CreateMsgProxy()
		{
			var primary = GetServerAddress();
			var alternative = GetAlternativeServerAddress();
			MsgProxy = _wcfFactory.CreateMsgServiceProxy(primary.Server, primary.Port,
				_useAlternativeServer ? alternative.Server : null, _useAlternativeServer ? alternative.Port : (int?)null);
			return MsgProxy;
		}

		/// <summary>
		/// Opens the proxy and authenticates the connection's mailbox with the director's certificate.
		/// </summary>
		private void OpenAndAuthenticate()
		{
			var certificate = _connection.Company.CeoCertificate;
			if (certificate == null)
				throw new ArgumentException("Не найден сертификат руководителя.");

			// A security negotiation failure on open is rethrown as
			// ServerCertificateErrorException with the same message.
			try
			{
				Client.Open();
			}
			catch (System.ServiceModel.Security.SecurityNegotiationException ex)
			{
				throw new ServerCertificateErrorException(ex.Message);
			}
			// Challenge-response: 32 random bytes go to the server with the mailbox address, then
			// a detached CMS signature over those same bytes, made with the director's
			// certificate, goes back with the certificate thumbprint as raw bytes.
			var clientRandom = new byte[32];
			using (var rng = RandomNumberGenerator.Create())
				rng.GetBytes(clientRandom);
			Client.BeginAutheticate(_connection.Email, clientRandom);

			var signedCms = new SignedCms(new ContentInfo(clientRandom), true);
			signedCms.ComputeSignature(new CmsSigner(certificate));
			Client.EndAuthenticate(StringToBytes(certificate.Thumbprint), signedCms.Encode());

			Client.SetClientVersion(LANBEREL.InfoServiceProxy.MsgService.ClientType.Unknown, Infrastructure.Interface.Entities.CommonUtil.GetProductVersion());
			Client.SetCspInfo(_cryptInfoFactory.GetCryptoProviderInfo(certificate).ToString());
		}

		/// <summary>
		/// Converts hex two characters at a time, e.g. "0A1F" gives 0x0A, 0x1F; an odd trailing
		/// character is dropped because the length is halved with integer division.
		/// </summary>
		private static byte[] StringToBytes(string hex)
		{
			var bytes = new byte[hex.Length / 2];
			for (var i = 0; i < bytes.Length; i++)
				bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
			return bytes;
		}

		#region Send

		protected override IDisposable GetSendClient()
		{
			return CreateMsgProxy();
		}

		protected override void InitSendClient()
		{
			OpenAndAuthenticate();
		}

		/// <summary>
		/// The transfer ID is stored on the transaction before the content goes out, and the
		/// database is updated only after the server has taken the completing hash.
		/// </summary>
		protected override void SendMessage(PfrEntity.IDocumentExchange exchange, PfrEntity.ITransaction transaction)
		{
			var content = transaction.MimeContent;
			content.Position = 0;
			transaction.RemoteTransferID = Client.CreateTransfer();
			Client.SendMessage(content);

			// Rewound again so the MD5 covers the whole content, whatever position sending left.
			content.Position = 0;
			using (var md5 = MD5.Create())
				Client.CompleteTransfer(md5.ComputeHash(content));

			UpdateDBOnSending(exchange, transaction);
		}

		#endregion

		#region Receive

		protected override IDisposable GetReceiveClient()
		{
			return CreateMsgProxy();
		}

		protected override void InitReceiveClient(bool loadTransfersIDs)
		{
			OpenAndAuthenticate();
			if (loadTransfersIDs)
				_transfers = Client.GetActiveTransfers(MessageDirection.Output) ?? new long[0];
		}

		/// <summary>
		/// Requires InitReceiveClient to have loaded _transfers, since index selects the transfer.
		/// The payload lands in the new processing item's buffer. The hash is computed now but sent
		/// only when the caller invokes completeTransferAction, so the caller decides when the
		/// transfer is acknowledged.
		/// </summary>
		protected override Mime ReceiveMessage(int index, out Action completeTransferAction)
		{
			Client.SetActiveTransfer(_transfers[index]);

			CurrentItem = CreateProcessingItem();
			var data = CurrentItem.Content;
			using (var payload = Client.ReceiveMessage(0))
				payload.StreamCopyTo(data);

			data.Position = 0;
			byte[] hash;
			using (var md5 = MD5.Create())
				hash = md5.ComputeHash(data);
			completeTransferAction = () => Client.CompleteTransfer(hash);

			data.Position = 0;
			return Mime.Parse(data);
		}

		#endregion

		#region Check

		/// <summary>
		/// InitCheckClient opens and disposes its own info-service proxy, so there is no shared
		/// client here.
		/// </summary>
		protected override IDisposable GetCheckClient()
		{
			return null;
		}

		protected override void InitCheckClient(bool evaluateHasMessages, bool evaluateMessagesCount)
		{
			var primary = GetServerAddress();
			var alternative = GetAlternativeServerAddress();
			using (var info = _wcfFactory.CreateInfoServiceProxy(primary.Server, primary.Port,
				_useAlternativeServer ? alternative.Server : null, _useAlternativeServer ? alternative.Port : (int?)null))
			{
				var thumbprint = _connection.Company.CeoCertificateThumbprint;
				if (evaluateHasMessages)
					haveNewMessages = info.Proxy.HaveNewMessages(_connection.Email, thumbprint);
				if (evaluateMessagesCount)
					messagesInMailBox = info.Proxy.GetNewMessagesCount(_connection.Email, thumbprint);
			}
		}

		#endregion
	}
}
