/*
 * Downloads pending mail transfers for one connection from the exchange server into the processing
 * queue. InnerRun checks the CEO certificate thumbprint, asks the receive client whether anything
 * is waiting, authenticates with one certificate refresh on a certificate error, lists the
 * transfer ids and hands them to Receive. Receive walks the ids in order through ReceiveMessage.
 * For each transfer, ReceiveMessage finds or creates a queue item through GetQueueItem, appends
 * the downloaded bytes, marks the item New and saves it. Errors are logged, reported to progress
 * and halt the activity, and a session record is written when messages were pending or an error
 * occurred.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pribevio.LogicLayer.Enums;
using LANBEREL.Pribevio.LogicLayer.Infrastructure;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using CommonText = LANBEREL.Resources.Common.Text;
using PribevioText = LANBEREL.Resources.Pribevio.Text;
using LANBEREL.Resources.Infrastructure;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	internal sealed class MailReceiveActivity : LANBEREL.Repository.Activities.Activity, IMailReceiveActivity
	{
		private readonly IExchangeStatusService _statusService;
	    private readonly IMailClientSet _mailClientSet;
		private readonly IPribevioSettingsService _settings;
		private readonly IPribevioDalFacade _dalFacade;
        private readonly IEventAggregator _eventAggregator;
		private readonly IConnection _connection;
        private readonly IRegisterSessionService _registerSessionService;
        /// <summary>
        /// Number of transfer ids the server listed in the run; it feeds the progress text, the
        /// completion event and the session-log condition.
        /// </summary>
        private int _meessagesToReceive;
        private readonly ILoggerFacade _logger;
        private readonly IActivity _certicateUpdateActivity;
        protected readonly IPribevioReportingStatisticRepository _reportingStatistic;

		public MailReceiveActivity(IConnection connection, IExchangeStatusService statusService, IMailClientSet mailClientSet, IPribevioSettingsService settings, IPribevioDalFacade dalFacade, IRegisterSessionService registerSessionService, ILoggerFacade logger, IEventAggregator eventAggregator, IActivity certicateUpdateActivity, IPribevioReportingStatisticRepository reportingStatistic)
		{
			_connection = connection;
			_statusService = statusService;
		    _mailClientSet = mailClientSet;
			_settings = settings;
			_dalFacade = dalFacade;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _eventAggregator = eventAggregator;
		    _certicateUpdateActivity = certicateUpdateActivity;
		    _reportingStatistic = reportingStatistic;
		}

        /// <summary>
        /// Starts at the number of transfers and drops by one per stored message, so after a
        /// failure it holds how many were left; for 5 transfers where the third fails it ends at 3.
        /// </summary>
        public int NotReceivedMessagesCount { get; private set; }

        /// <summary>
        /// Reset to zero just before the new-mail check, then raised by one per stored message; in
        /// the example above it ends at 2.
        /// </summary>
        public int ReceivedMessagesCount { get; private set; }

        protected override void InnerRun(IProgressReport progress)
		{
            _logger.Log(String.Format("{0}, {1} : {2}", _connection.Company.TitleWithComment, "ФСС", "Прием почты."), Category.Info, Priority.High);
			// Captured before any server work so the registered session spans the whole attempt,
			// including failures.
			var receiveDateTime = DateTime.Now;
            Exception exception = null;

            try
			{
			    _settings.GetSetting<string>("pribevio:PribevioServerHost");
			    _settings.GetSetting<int>("pribevio:PribevioServerPort");
                progress.ReportProgress(Text.ConnectingToServer);
                using (var client = _mailClientSet.ReceiveClient)
				{
                    // A missing thumbprint aborts before any server call; the thrown exception
                    // lands in the catch below and is recorded as a failed session.
                    if (_connection.Company.CeoCertificateThumbprint.IsNullEmptyOrWhiteSpace())
                    {
                        throw new Exception(Text.Err_CeoCertNotFound_Short);
                    }
                    ReceivedMessagesCount = 0;
					// When nothing is waiting the method reports zero and returns early; the
					// finally block still runs with no exception recorded.
					if (!client.HaveNewMessages(_connection.Email, _connection.Company.CeoCertificateThumbprint))
					{
                        progress.ReportProgress(String.Format(Text.CountMailToReceive, 0));
						return;
					}

				    // Authentication is tried at most twice: a first
				    // ServerCertificateErrorException runs the certificate update activity and
				    // sets tryAgain, a second one is rethrown to the outer catch.
				    bool tryAgain = false;
				    do
				    {
				        try
				        {
				            client.Authenticate(_connection);
				            tryAgain = false;
				        }
				        catch (ServerCertificateErrorException ex)
				        {
                            if (tryAgain) throw ex;
				            _certicateUpdateActivity.Run(progress);
				            tryAgain = true;
				        }
				    } while (tryAgain);
				    

					var transferIds = client.GetTransfers();
					_meessagesToReceive = transferIds.Length;

                    progress.ReportProgress(String.Format(Text.CountMailToReceive, _meessagesToReceive));
                    progress.ReportProgress(Text.StartMailReceive);

					// An exception from Receive skips the end-of-receive report and the completion
					// event.
					Receive(transferIds, client);

                    progress.ReportProgress(Text.EndMailReceive);
                    progress.AddAdditionalInformation("MailSendingInfo", _meessagesToReceive);
                    // The event carries the listed transfer count, which equals
                    // ReceivedMessagesCount here because Receive returned without error.
                    _eventAggregator.GetEvent<ReceiveMessagesCompleteEvent>().Publish(new ReceiveMessagesCompleteEventArg
                    {
                        Company = _connection.Company,
                        ReceivedCount = _meessagesToReceive
                    });
				}
			}
			catch(Exception ex)
			{
			    var message = String.Format("{0}. {1} : {2}", _connection.Company.TitleWithComment, "ФСС", ex.Message);
                _logger.Log(message, Category.Exception, Priority.High);
                exception = new Exception(message, ex);
			    exception = ex;
                // The exception is not rethrown; the failure reaches callers through progress, the
                // log and the session record.
                progress.ReportError(ex.Message);
				Halt();
			}
			finally
			{
                //если были сообщения к получению или в процессе получения была ошибка, то записать в журнал
                if (_meessagesToReceive > 0 || exception.IsNotNull())
                {
                    // An error takes precedence over the count in the session message.
                    string message = exception != null
                                ? String.Format(CommonText.ErrorText, exception.Message)
                                : PribevioText.MailExchange_MessageReceiveFinished.SetParams(_connection.Company.TitleWithComment, _meessagesToReceive);
                    var receiveEndDateTime = DateTime.Now;
                    _registerSessionService.Registrate(receiveDateTime, receiveEndDateTime, _connection.Company.Identifier, message, ModuleType.Pribevio, SessionMode.Receive);
                }
			}
		}

        /// <summary>
        /// Transfers are handled one at a time in the order given; an exception from ReceiveMessage
        /// stops the loop, leaving the counters reflecting only the messages stored so far.
        /// </summary>
        private void Receive(long[] transferIds, IReceiveMailClient mailClient)
        {
            int transferCounter = 0;
            NotReceivedMessagesCount = transferIds.Length;
            foreach (long transferId in transferIds)
            {
                ReceiveMessage(transferId, mailClient);
                transferCounter++;
                NotReceivedMessagesCount--;
                ReceivedMessagesCount++;
            }
        }

        private void ReceiveMessage(long transferId, IReceiveMailClient mailClient)
        {
            // The client is bound to the transfer before anything is downloaded.
            mailClient.SetTransfer(transferId);

            IProcessingQueueItem item = GetQueueItem(transferId);
            long offset = 0;
            // When the client supports resuming, bytes already stored on the queue item from an
            // earlier attempt are kept: with 4096 stored bytes, offset becomes 4096 and the stream
            // is positioned at its end so new data is appended.
            if (mailClient.SupportsDownload)
            {
                offset = item.Content.Length;
                item.Content.Seek(0, System.IO.SeekOrigin.End);
            }

            // Without resume support offset stays 0.
            mailClient.ReceiveMessage(item.Content, offset);

            // Rewinding lets later readers of the saved content start at the first byte; the
            // status becomes New only after ReceiveMessage returned.
            item.Content.Position = 0;
            item.Status = ProcessingQueueItemStatus.New;
            _dalFacade.Repositories.ProcessingItemRepository.Save(item);

            // One not-processed counter increment per stored message, keyed by the connection's
            // company.
            _reportingStatistic.IncrementCounter(this._connection.Company, CounterType.NotProcessed);
       }

	    private IProcessingQueueItem GetQueueItem(long transferId)
	    {
            // Looks up an item by transfer id restricted to this connection's identifier, so the
            // same id under another connection is not picked up.
            var items = _dalFacade.Repositories.ProcessingItemRepository.Query(new PribevioProcessingItemQueryParam()
                {
                    RemoteTransferId = transferId,
                    RelatedConnectionsIdentifiers = new System.Collections.Generic.List<string>() { _connection.Identifier.ToString() }
                });            
            IProcessingQueueItem item = items.FirstOrDefault();
            // A new item is marked Temporary and is not saved here; ReceiveMessage first persists
            // it after the download.
            if (item == null)
            {
                item = _dalFacade.Repositories.ProcessingItemRepository.CreateNew()
                    .ForConnection(_connection)
                    .Done();
                item.RemoteTransferId = transferId;
                item.Date = DateTime.Now;
                item.Status = ProcessingQueueItemStatus.Temporary;
            }
            return item;
        }
    }
}
