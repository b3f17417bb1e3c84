/*
 * Re-registers on the server each connection that is represented for the current company. It
 * queries the connections whose represented-for company is _company. For each one, it asks through
 * the event aggregator for the representative's abonent identifier, then calls the abonent
 * registration service over a WCF proxy built from the configured host and port. The company's CEO
 * certificate thumbprint and a configured certificate thumbprint are passed to that proxy. Results
 * are reported per connection, and a failure or exception on one connection is logged and reported
 * before the loop moves on.
 */
using System;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.InfoServiceProxy.AbonentRegService;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Pribevio.LogicLayer.Services;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pribevio.LogicLayer.Activities
{
	public class UpdateRepresentedActivity : LANBEREL.Infrastructure.Interface.ForCompanyActivity
	{
		private readonly IWcfFactory _wcfFactory;
		private readonly IPribevioSettingsService _settingsService;
		private readonly IPribevioUoWService _uowService;
		private readonly IPribevioDalFacade _dalFacade;
		private readonly Microsoft.Practices.Prism.Logging.ILoggerFacade _logger;
		private readonly Microsoft.Practices.Prism.Events.IEventAggregator _eventAggregator;

		public UpdateRepresentedActivity(IWcfFactory wcfFactory, IPribevioSettingsService settingsService, IPribevioUoWService uowService,
			IPribevioDalFacade dalFacade, Microsoft.Practices.Prism.Logging.ILoggerFacade logger, IEventAggregator eventAggregator)
		{
			_wcfFactory = wcfFactory;
			_settingsService = settingsService;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_logger = logger;
			_eventAggregator = eventAggregator;
		}

		protected override void InnerRun(IProgressReport progress)
		{
			// Both thumbprints are read once and reused for every connection.
			string certAuthThumbprint = _company.CeoCertificateThumbprint;
			string certServThumbprint = _settingsService.GetSetting<string>("pribevio:PribevioCertificate");
			// The scope covers only the query and the loop; nothing is saved or committed in it.
			using (_uowService.GetScope())
			{
				var connections = _dalFacade.Repositories.ConnectionRepository.Query(
					new PribevioConnectionQueryParam() { RepresentedForCompanyIdentifier = _company.Identifier });
				
				progress.ReportProgress(string.Format("Обновление подключений ФСС компании {0}", _company.CompanyFullName));

				// Each connection is handled on its own, and exceptions are caught per connection,
				// so one failure does not stop the rest.
				foreach (IConnection connection in connections)
				{
					UpdateRepresentedConnection(connection, _company, certAuthThumbprint, certServThumbprint, progress);
				}
			}
		}

		private void UpdateRepresentedConnection(IConnection connection, LANBEREL.Infrastructure.DAL.Entities.ICompany representative,
			string authThumb, string servThumb, IProgressReport progress)
		{
			try
			{
				////Опрашиваем внешнюю службу
				var abonentIdentifierArg = new RequestSOSAbonentIdentifierEventArg(representative);
				// AbonentIdentifier is read from the argument after Publish returns. The
				// registration therefore relies on a subscriber having set it during Publish.
				_eventAggregator.GetEvent<RequestSOSAbonentIdentifierEvent>().Publish(abonentIdentifierArg);

				// Регистрация на сервере
				progress.ReportProgress(string.Format("Обновление зависимого подключения ФСС {0}", connection.RegNumber));
				// A new proxy is created for each connection and disposed after its single call.
				using (var proxy = _wcfFactory.CreateAbonentRegServiceProxy(
					_settingsService.PribevioServerHost,
					_settingsService.PribevioServerPort,
					authThumb, servThumb, false, CERepEntityType.PRIBEVIO).Proxy)
				{
					// The registration data combines the connection's RegNumber, its company's INN
					// and title, and the representative's identifier.
					PribevioRegResult regResult = proxy.RegisterRepresentedPribevioAbonent(new PribevioRepresentedRegData()
					{
						RegNumber = connection.RegNumber,
						RepresentativeIdentifier = abonentIdentifierArg.AbonentIdentifier,
						Inn = connection.Company.InnString,
						Name = connection.Company.Title
					});
					// A failed result is not thrown. Its message goes to progress and to the log,
					// and the loop continues.
					if (!regResult.IsSuccess)
					{
						progress.ReportProgress(regResult.ErrorMessage);
						_logger.Log(regResult.ErrorMessage, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
					}
					else
					{
						progress.ReportProgress(string.Format("Обновление зависимого подключения ФСС {0} прошло успешно", connection.RegNumber));
					}
				}
			}
			catch (Exception ex)
			{
				// The log gets the full exception message, while the progress report shows only
				// ex.Message.
				_logger.Log(string.Format("Произошла ошибка при обновлении зависимого подключения  ФСС {0} на сервере: {1}", connection.RegNumber,
					ex.FullMessage()), Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.High);
				progress.ReportError(string.Format("Произошла ошибка при обновлении зависимого подключения  ФСС {0} на сервере: {1}", connection.RegNumber, ex.Message));
			}
		}
	}
}
