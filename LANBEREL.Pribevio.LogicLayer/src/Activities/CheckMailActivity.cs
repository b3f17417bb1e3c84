/*
 * Checks every usable mail connection for new incoming messages and publishes the results. Inside
 * a transactional unit-of-work scope it loads connections that are available, can exchange mail
 * and are not for archive companies, then drops the disabled ones. For each connection it asks the
 * receive client whether new mail exists and how many messages there are, adding to a running
 * total and raising a tray notification for each company that has mail. A failure on one
 * connection is reported to progress and the loop moves on to the next. At the end one
 * `NewMailCountChangedEvent` carries the per-company info.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Practices.Prism.Events;

using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.Services;

using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;

using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;

using LANBEREL.Resources.Pribevio;
using LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	public sealed class CheckMailActivity : Activity, ICheckNewMailActivity
	{
		private IMailClientSet _mailClientSet;
		/// <summary>
		/// Фасад DAL уровня.
		/// </summary>
		private IPribevioDalFacade _dalFacade;

		/// <summary>
		/// Сервис работы с хранилищем.
		/// </summary>
		private IPribevioUoWService _uowService;

		private IEventAggregator _eventAggregator;
		private INotifyIconBuilderFactory _notifierFactory;

		public CheckMailActivity(IMailClientSet mailClientSet, IPribevioDalFacade dalFacade, IPribevioUoWService uowService, 
			IEventAggregator eventAggregator, INotifyIconBuilderFactory notifierFactory)
		{
			_mailClientSet = mailClientSet;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_eventAggregator = eventAggregator;
			_notifierFactory = notifierFactory;
		}

		
		public bool HaveNewMessages { get; private set; }
		public int NewMessagesCount { get; private set; }

		protected override void InnerRun(IProgressReport progress)
		{
			List<IConnection> connections = new List<IConnection>();
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.BeginTransaction))
			{
				IEnumerable<IConnection> result = _dalFacade.Repositories.ConnectionRepository.Query(
					new PribevioConnectionQueryParam()
					{
						IsAvailable = true,
						ForArchiveCompany = false,
						CanExchangeMail = true
					});

				// `ToList` runs the query while the scope is still open, and the `IsDisabled`
				// filter is applied in memory to the returned connections.
				connections = result.Where(c => !c.IsDisabled).ToList();
			}

			// One argument object collects info for every checked connection and is published only
			// once, after the loop.
			var notifyArgs = new NewMailCountChangedArg(ModuleType.PribevioAndPfr);

			foreach (IConnection conn in connections)
			{
				try
				{
					// Throwing here sends control to the catch below, so a company without a
					// certificate thumbprint is reported and skipped.
					if (conn.Company.CeoCertificateThumbprint.IsNullEmptyOrWhiteSpace())
						throw new ArgumentException(LANBEREL.Resources.Common.Text.CompanyCertNotFound);
					using (IReceiveMailClient client = _mailClientSet.ReceiveClient)
					{
						HaveNewMessages = client.HaveNewMessages(conn.Email, conn.Company.CeoCertificateThumbprint);

						// Stays 0 when there is no new mail, so `AddInfo` still records the
						// company with a count of zero.
						int messageCount = 0;
						if (HaveNewMessages)
						{
							messageCount = client.GetNewMessagesCount(conn.Email, conn.Company.CeoCertificateThumbprint);
							NewMessagesCount += messageCount;

							_notifierFactory.CreateNotifyBuilder().Status(NotifyIconStatus.HaveNewMessages).Company(conn.Company)
								.Module(ModuleType.PribevioAndPfr).Message(Text.MsgPRIBEVIO_HasNewMessages).Notify();
						}

						notifyArgs.AddInfo(conn.Company,
							Text.MsgPRIBEVIO_HasNewMessages.SetParams(conn.Company.TitleWithComment), messageCount);
					}
				}
				catch (Exception ex)
				{
					progress.ReportError(ex);
				}
			}

			// For example, 3 messages on the first connection and none on the last give a total of
			// 3, so the result is true even though the loop left it false.
			HaveNewMessages = NewMessagesCount > 0;
			_eventAggregator.GetEvent<NewMailCountChangedEvent>().Publish(notifyArgs);
		}
	}
}
