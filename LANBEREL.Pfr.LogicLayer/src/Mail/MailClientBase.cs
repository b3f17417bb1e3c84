/*
 * Drives mail clients that send and receive document exchange messages. Subclasses supply the
 * send, receive and check clients and their protocol steps, while this class runs the loops around
 * them. Send opens the send client, initialises it, and passes each ready-to-send transaction to
 * SendMessage until the limit is reached or Halt is called. Receive can first check for new
 * messages, then reads the mailbox count and receives each message in its own new unit-of-work
 * scope, where it fills CurrentItem, saves and commits it, and only then completes the transfer.
 * The counters are reset at the start of each run and are shared with subclasses.
 */
using LANBEREL.Pfr.LogicLayer.Mail.Utility;
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.Net.MIME;
using TORDALOR.Net.Util;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using System.Security.Cryptography;
using TORDALOR.Crypto;
using TORDALOR.Net.MIME.Container;
using LANBEREL.Utility.Crypto;
using LANBEREL.Infrastructure.Interface.Properties;
using LANBEREL.Infrastructure.Interface.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Enums;
using PfrDAL = LANBEREL.Pfr.DAL;
using PfrEntity = LANBEREL.Pfr.DAL.Entities;
using _InterfaceProperties = global::LANBEREL.Infrastructure.Interface.Properties;
using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Pfr.LogicLayer.Mail
{
	abstract class MailClientBase : IMailClient
	{
		#region Fields

		/// <summary>
		/// Counts messages sent in the current Send call; InitSending resets it, and it is compared
		/// with the limit after each send.
		/// </summary>
		protected int sendCounter;
		/// <summary>
		/// Mailbox count read by GetNewMessagesCount; it bounds the receive loop and, together with
		/// received, gives UnHandledMessagesCount.
		/// </summary>
		protected int messagesInMailBox;
		protected int received;
		/// <summary>
		/// Признак наличия новых сообщений на сервере
		/// </summary>
		protected bool haveNewMessages;

		protected IStatusUpdater _statusUpdater;
		protected PfrDAL.IPfrDalFacade _dalFacade;
		protected PfrDAL.IPfrUoWService _uowService;
		protected IPfrReportingStatisticRepository _reportingStatistic;
		protected PfrDAL.IPfrDalFacade Context;
		protected ILoggerFacade _logger;

		protected readonly PfrEntity.IConnection _connection;
		protected readonly IPfrSettingsService _settingsService;

		/// <summary>
		/// Описание подсистемы обмена
		/// </summary>
		public abstract string Description { get; }

		#endregion

		#region  Mail client Template method members

		/// <summary>
		/// Template steps: each Get*Client result is stored in the matching property and disposed
		/// by a using block, and its Init* step runs inside that block after EnsureConnection.
		/// </summary>
		protected abstract IDisposable GetSendClient();
		protected abstract void InitSendClient();
		protected abstract void SendMessage(PfrEntity.IDocumentExchange exchange,
											   ITransaction transaction);

        protected abstract IDisposable GetReceiveClient();
        protected abstract void InitReceiveClient(bool loadTransfersIDs);
		/// <summary>
		/// Returns the message at the given index plus an action that Receive calls only after the
		/// processing item has been committed.
		/// </summary>
		protected abstract Mime ReceiveMessage(int index, out Action completeTransferAction);

		protected abstract IDisposable GetCheckClient();
		protected abstract void InitCheckClient(bool evaluateHasMessages, bool evaluateMessagesCount);

		protected MailClientBase(PfrEntity.IConnection con, IPfrSettingsService settingsService, IStatusUpdater statusUpdater,
			PfrDAL.IPfrDalFacade dalFacade, PfrDAL.IPfrUoWService uowService,
			IPfrReportingStatisticRepository reportingStatistic, ILoggerFacade logger)
		{
			_connection = con;
			_settingsService = settingsService;
			_statusUpdater = statusUpdater;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_reportingStatistic = reportingStatistic;
			_logger = logger;

		}

		#endregion

		#region IMailClient Members

		public event EventHandler<MailLogEventArgs> MailLog;

		protected IDisposable SendClient { get; set; }
		protected IDisposable ReceiveClient { get; set; }
		protected IDisposable CheckClient { get; set; }

		/// <summary>
		/// Only Halt sets this, through the private setter, so once halted an instance stays
		/// halted; Send and Receive test it on each iteration.
		/// </summary>
		public bool IsHalt { get; private set; }

		protected IProcessingQueueItem CurrentItem { get; set; }

		public int UnHandledMessagesCount
		{
			// For example, 5 messages in the mailbox and 3 received leaves 2; Receive resets both
			// counters at its start.
			get { return messagesInMailBox - received; }
		}

		public void Halt()
		{
			IsHalt = true;
		}

		protected void OnMailLog(string message)
		{
			// Copying the delegate to a local keeps the null check and the call on the same
			// handler list if a subscriber detaches in between.
			var log = MailLog;
			if (log != null) log(this, new MailLogEventArgs(message));
		}


		public int Send(PfrEntity.IDocumentExchange exchange, Action afterSend = null)
		{
			return Send(exchange, 0, afterSend);
		}

		public int Send(PfrEntity.IDocumentExchange exchange, int limit, Action afterSend = null)
		{
			// A null exchange, or one with no ready transactions, returns 0 before any client is
			// created.
			if (exchange.IsNull()) return 0;			
			OnMailLog(String.Format(Text.CountMailToSend, exchange.ReadyToSendTransactions.Count()));

			//если нет транзакций к отправлению, то отправлять ничего не нужно перед отправкой
			//должно проверяться на уровне загрузки сообщений
			if (exchange.ReadyToSendTransactions.Count() == 0) return 0;

			InitSending(ref limit);
            try
            {
                using (SendClient = GetSendClient())
                {
					OnMailLog(Text.ConnectingToServer);
                    EnsureConnection();

                    try
                    {
						InitSendClient();
					}
                    catch (FaultException<global::LANBEREL.InfoServiceProxy.MsgService.VersionFault> ex)
                    {
                        // A version fault is rethrown as a plain Exception that carries only the
                        // fault's message text, and it escapes Send because only
                        // ThreadAbortException is caught.
                        throw new Exception(ex.Detail.Message);
                    }

					OnMailLog(Text.StartMailSend);
                    try
                    {
						foreach (var tran in exchange.ReadyToSendTransactions)
						{							
							SendMessage(exchange, tran);
							sendCounter++;
							if (afterSend != null) afterSend();
							// The test follows the send, so at least one transaction goes out even
							// if Halt was called first; with limit 2 the loop stops after the
							// second send.
							if (sendCounter == limit || IsHalt) { break; }
						}
					}
					catch (ThreadAbortException) { }
					OnMailLog(Text.EndMailSend);
                }
            }
            catch (ThreadAbortException ) { }
			return sendCounter;
		}

		private void InitSending(ref int limit)
		{
			// Zero or a negative limit means no limit; for example, Send(exchange) passes 0, which
			// becomes int.MaxValue.
			if (limit <= 0) limit = int.MaxValue;
			sendCounter = 0;
		}

		protected void UpdateDBOnSending(PfrEntity.IDocumentExchange exchange, ITransaction tran)
		{
			// The exchange is flagged unsynchronized before the scope opens; the status change and
			// the save share one read-write scope and commit together, so an exception in either
			// skips Commit.
			exchange.IsSynchronized = false;
			using (var scope = _uowService.GetReadWriteScope())
			{
				_statusUpdater.UpdateTransactionStatus(exchange, tran, PfrDAL.Enums.TransactionStatus.Sended);
				_dalFacade.Repositories.ExchangeRepository.SaveAfterSend(exchange, tran);
				scope.Commit();
			}
		}

		public int Receive(Action afterReceive = null, bool checkNewMessagesBeforeReceive = true)
		{
			return Receive(0, afterReceive, checkNewMessagesBeforeReceive);
		}

		public int Receive(int limit, Action afterReceive = null, bool checkNewMessagesBeforeReceive = true)
		{
			InitReceiving(ref limit);
            try
            {
				// With the check enabled and no new messages reported, Receive returns 0 without
				// opening the receive client; otherwise a second check-client call reads the count
				// that bounds the loop.
				if (checkNewMessagesBeforeReceive && !CheckNewMessages()) return 0;
				messagesInMailBox = GetNewMessagesCount();
				OnMailLog(String.Format(Text.CountMailToReceive, messagesInMailBox));
                using (ReceiveClient = GetReceiveClient())
                {
                    EnsureConnection();

                    try
                    {
						InitReceiveClient(true);
					}
                    catch (FaultException<global::LANBEREL.InfoServiceProxy.MsgService.VersionFault> ex)
                    {
                        throw new Exception(ex.Detail.Message);
                    }

					OnMailLog(Text.StartMailReceive);
                    for (var i = 0 ; i < messagesInMailBox ; i++)
                    {
						try
						{
							// Each message gets its own new scope, so a failure on one message
							// leaves the messages committed before it in place.
							using (var scope = this._uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
							{
								// The halt and limit test runs inside the scope and before the
								// receive, so a break here disposes the scope uncommitted and
								// reads nothing more; with limit 3, indexes 0 to 2 are read.
								if (IsHalt || (i >= limit)) break;
								Action completeTransfer;
								var mime = ReceiveMessage(i, out completeTransfer);
								_logger.Log("Получен mime сообщения", Category.Debug, Priority.Medium);
								ProcessMime(mime);
								_logger.Log("Mime обработан", Category.Debug, Priority.Medium);

								received++;
								if (afterReceive != null) afterReceive();
								// CurrentItem must be set by this point, because ProcessMime and
								// these lines dereference it; the content stream is rewound before
								// the save.
								CurrentItem.Content.Position = 0;
								_dalFacade.Repositories.ProcessingQueueItemRepository.Save(CurrentItem);
								scope.Commit();
								// The transfer is completed only after the commit, so if saving or
								// committing throws, completeTransfer is not called for that
								// message.
								completeTransfer();
								_logger.Log("Трансфер завершён", Category.Debug, Priority.Medium);
								_reportingStatistic.IncrementCounter(_connection.Company, CounterType.NotProcessed);
							}
						}
						catch (ThreadAbortException) { }
                    }
					OnMailLog(Text.EndMailReceive);
                }
            }
            catch (ThreadAbortException) { }
			return received;
		}

		private void ProcessMime(Mime mime)
		{
			// The date recorded is the receive time in UTC, not the message's own date, and the
			// status becomes New in place of whatever the item held.
			CurrentItem.Subject = mime.MainEntity.Subject;
			CurrentItem.Date = DateTime.UtcNow;
			CurrentItem.Status = PfrDAL.Enums.ProcessingStatus.New;
		}

		private void InitReceiving(ref int limit)
		{
			if (limit <= 0) limit = int.MaxValue;
			received = 0;
			messagesInMailBox = 0;
			// Clearing haveNewMessages keeps a true value from an earlier run from carrying over.
			haveNewMessages = false;
		}

		protected PfrDAL.Entities.IProcessingQueueItem CreateProcessingItem()
		{
			// The new item is linked to this connection and addressed to its registration number,
			// with an empty subject and status Sent until ProcessMime fills it.
			var item = _dalFacade.Repositories.ProcessingQueueItemRepository.CreateNew()
				.SetRelations(_connection, null)
				.Done();
			item.Subject = string.Empty;
			item.To = _connection.RegistrationNumber;
			item.From = "Транспортный сервер ПФР";
			item.Date = DateTime.UtcNow;
			item.Status = PfrDAL.Enums.ProcessingStatus.Sent;
			return item;
		}

        public bool CheckNewMessages(bool needLog = true)
		{
            using (CheckClient = GetCheckClient())
            {
				if (needLog) OnMailLog(Text.ConnectingToServer);
                EnsureConnection();
                InitCheckClient(true, false);
                // Returns whatever haveNewMessages holds after InitCheckClient(true, false), which
                // asks the check step for the new-message flag and not the count.
                return haveNewMessages;
            }
        }

        public int GetNewMessagesCount()
        {
            using (CheckClient = GetCheckClient())
            {
                EnsureConnection();
				InitCheckClient(false, true);
                return messagesInMailBox;
            }
        }

        private void EnsureConnection()
        {
            if (_connection == null)
            {
                // The connection is assigned once in the constructor and is readonly, so a null
                // one fails here every time a client is opened.
                throw new ArgumentNullException("Connection");
            }
        }
		/// <summary>
		/// The TORDALOR crypt mode reads the pfr settings keys and every other mode reads the inf
		/// keys.
		/// </summary>
		protected
			(
				string Server, 
				int Port
			) GetServerAddress() => 
		(
			_settingsService.GetSetting<string>(_connection.CryptMode == global::LANBEREL.Repository.Enums.CryptMode.ToTransporter ? "pfr:PfrServerHost" : "inf:SosServerHost"),
			_settingsService.GetSetting<int>(_connection.CryptMode == global::LANBEREL.Repository.Enums.CryptMode.ToTransporter ? "pfr:PfrServerPort" : "inf:SosServerPort")
		);
		/// <summary>
		/// Uses the same crypt-mode key choice as GetServerAddress, but reads the alternative host
		/// and port keys.
		/// </summary>
		protected
			(
				string Server, 
				int Port
			) GetAlternativeServerAddress() => 
		(	
			_settingsService.GetSetting<string>(_connection.CryptMode == global::LANBEREL.Repository.Enums.CryptMode.ToTransporter ? "pfr:PfrServerAlternativeHost" : "inf:SosServerAlternativeHost"),
			_settingsService.GetSetting<int>(_connection.CryptMode == global::LANBEREL.Repository.Enums.CryptMode.ToTransporter ? "pfr:PfrServerAlternativePort" : "inf:SosServerAlternativePort")
		);

		#endregion

	}
}
