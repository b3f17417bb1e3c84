/*
 * Checks the mailbox of every available, mail-capable connection of a non-archived company for new
 * messages, and reports the result through tray notifications. The connections are loaded once
 * inside a unit-of-work scope. Each one is then handled on its own: a missing CEO certificate or
 * any exception gives an error notification for that company, and the loop goes on to the next
 * connection.
 */
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.LogicLayer.Mail;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Enums;
using LANBEREL.Resources.Pribevio;
using LANBEREL.UnitOfWork;
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Pribevio.LogicLayer.Work
{
	/// <summary>
	/// Работа поиска сообщений на почтовом сервере.
	/// </summary>
	internal class CheckMailWork : BaseWork
	{
		private IMailClientSet _mailClientSet;
		private IPribevioDalFacade _dalFacade;
		private IPribevioUoWService _uowService;

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="mailClientSet">Почтовый набор.</param>
		/// <param name="dalFacade">DAL-фасад данных ФСС.</param>
		/// <param name="uowService">Сервис UnitOfWork.</param>
		public CheckMailWork(IMailClientSet mailClientSet, IPribevioDalFacade dalFacade, IPribevioUoWService uowService)
		{
			_mailClientSet = mailClientSet;
			_dalFacade = dalFacade;
			_uowService = uowService;
		}

		/// <summary>
		/// Выполнение работы.
		/// </summary>
		/// <param name="notifierFactory">Фабрика, создающая оповещения в areaNotifier.</param>
		protected override void InnerExecute(INotifyIconBuilderFactory notifierFactory)
		{
			// `ToList` makes the query run while the scope is still open; the loop after it works
			// on the loaded list.
			List<IConnection> connections = new List<IConnection>();
			using (_uowService.GetScope())
			{
				connections = _dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam() { IsAvailable = true, ForArchiveCompany = false, CanExchangeMail = true }).ToList() ;
			}
			//не использовать linq, т.к. при обработке "выбрасывает" исключения...
			foreach (var connection in connections)
			{
				try
				{
					// The certificate thumbprint is needed for the mailbox check, so a connection
					// without one is reported and skipped.
					if (connection.Company.CeoCertificate == null)
					{
						notifierFactory.CreateNotifyBuilder()
							.Status(NotifyIconStatus.Error)
							.Company(connection.Company)
							.Module(ModuleType.Pribevio)
							.Message(LANBEREL.Resources.Common.Text.CompanyCertNotFound)
							.Notify();

						continue;
					}

					var receiveClient = _mailClientSet.ReceiveClient;
					// The client is disposed after each connection's check.
					using (receiveClient)
					{
						if (receiveClient.HaveNewMessages(
						connection.Email, connection.Company.CeoCertificate.Thumbprint))
						{
							notifierFactory.CreateNotifyBuilder()
								.Status(NotifyIconStatus.Warning)
								.Company(connection.Company)
								.Module(ModuleType.Pribevio)
								.Message(Text.MsgPRIBEVIO_HasNewMessages)
								.Notify();
						}
					}
				}
				catch (System.Exception ex)
				{
					// Catching per connection means one failing mailbox does not stop the checks
					// for the rest.
					notifierFactory.CreateNotifyBuilder()
						.Status(NotifyIconStatus.Error)
						.Company(connection.Company)
						.Module(ModuleType.Pribevio)
						.Message(ex.Message)
						.Notify();
				}
			}
		}

	}
}
