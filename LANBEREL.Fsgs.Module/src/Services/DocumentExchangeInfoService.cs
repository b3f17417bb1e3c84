/*
 * Turns document exchanges and reporting records into ways of opening them. A view mode is chosen
 * from the status (Accepted means View, anything else means Edit), and the opening is wrapped in a
 * delegate. When run, the GetOpenAction delegates first record a FirstOpen history entry in a
 * unit-of-work scope. OpenExchange then routes by exchange type to the letter view or to the
 * statistical report view, publishing a Prism event for the view to load.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using TORDALOR.FSGS.DAL.Enums;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.LogicLayer;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.Implementation.ExchangeInfo;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.FormInfrastructure;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Services;
using LANBEREL.Fsgs.DAL.Facade;

namespace LANBEREL.Fsgs.Module.Services
{
	public class DocumentExchangeInfoService : IDocumentExchangeInfoService
	{
		#region Fields

		/// <summary>
		/// Used only to find the first transaction type of a report exchange;
		/// _exchangeConfiguration, injected separately, is the one handed to FsgsExchangeInfo.
		/// </summary>
		private readonly IExchangeConfiguration _exchangeConfig;

		private readonly IExchangeConfiguration _exchangeConfiguration;

		private readonly IExchangeStatusDetector _statusDetector;

		private readonly IRegionManager _regionManager;

		private readonly IEventAggregator _eventAggregator;

		private readonly IFsgsUoWService _uowService;

		private readonly IFsgsDalFacade _dalFacade;

		private readonly IWindowsIdentifyService _identityService;

		#endregion

		#region Constructors

		// ReSharper disable TooManyDependencies
		public DocumentExchangeInfoService(
			IExchangeStatusDetector stateDetector, 
			IExchangeConfiguration exchangeConfiguration,
			IRegionManager regionManager,
			IEventAggregator eventAggregator, 
			IExchangeConfiguration exchangeConfig,
			IFsgsUoWService uowService,
			IFsgsDalFacade dalFacade,
			IWindowsIdentifyService identityService
			)
		// ReSharper restore TooManyDependencies
		{
			_statusDetector = stateDetector;
			_exchangeConfiguration = exchangeConfiguration;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
			_exchangeConfig = exchangeConfig;
			_uowService = uowService;
			_dalFacade = dalFacade;
			_identityService = identityService;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Получаем информацию о документообороте.
		/// </summary>
		/// <param name="exchange">Документооборот инспекции.</param>
		/// <returns>Информация о документообороте.</returns>
		public IDocumentInfo GetInfoAbout(IDocumentExchange exchange)
		{
			// The mode is fixed now and captured by the lambda below, so opening the info later
			// uses the status read at this point.
			var state = _statusDetector.Get(exchange);
			// Режим отображения: просмотр, либо редактирование
			var viewMode = state == StatementStatus.Accepted
				? ViewMode.View
				: ViewMode.Edit;

			var info = new FsgsExchangeInfo(exchange, state, _exchangeConfiguration,
				(act, callback, isView) => OpenExchange(exchange, viewMode, exchange.Connection, act));

			return info;
		}

		/// <summary>
		/// Получаем информацию о документообороте.
		/// </summary>
		/// <param name="exchange">Документооборот инспекции.</param>
		/// <returns>Информация о документообороте.</returns>
		public IDocumentInfo GetInfoWithCheck(IDocumentExchange exchange)
		{
			// Builds its result in the same way as GetInfoAbout, with an open delegate that routes
			// through OpenExchange using the captured mode.
			var state = _statusDetector.Get(exchange);
			// Режим отображения: просмотр, либо редактирование
			var viewMode = state == StatementStatus.Accepted
				? ViewMode.View
				: ViewMode.Edit;

			var info = new FsgsExchangeInfo(exchange, state, _exchangeConfiguration,
				(act, callback, isView) => OpenExchange(exchange, viewMode, exchange.Connection, act));

			return info;
		}

		/// <summary>
		/// Получить действие перехода к просмотру/операциям с заданным отчетным документом
		/// </summary>
		/// <param name="repInfo">Отчетный документ, с которым ведется работа</param>
		/// <returns>коллбэк перехода</returns>
		public Action<Action<string>> GetOpenAction(IReportingInformation repInfo)
		{
			// Example: a record whose Status is Accepted opens with ViewMode.View, and any other
			// status opens with ViewMode.Edit; only the identifier is passed on, so the exchange
			// is reloaded when the action runs.
			var viewMode = repInfo.Status == StatementStatus.Accepted
				? ViewMode.View
				: ViewMode.Edit;

			return GetOpenAction(repInfo.Identifier, viewMode);
		}

		/// <summary>
		/// Получить действие перехода на работу с документо оборотом
		/// </summary>
		/// <param name="exchange">Заданный документооборот</param>
		/// <returns>коллбэк перехода</returns>
		public Action<Action<string>> GetOpenAction(IDocumentExchange exchange)
		{
			// An exchange opened through this overload always gets Edit mode, whatever its status.
			return GetOpenAction(exchange.Identifier, ViewMode.Edit);
		}

		private Action<Action<string>> GetOpenAction(Guid identifier, ViewMode viewMode)
		{
			// Nothing is loaded until the returned delegate is called; its argument is the
			// navigation callback that is handed on to the report path.
			return openAction =>
				{
					IDocumentExchange docEx;

					using (var scope = _uowService.GetScope())
					{
						var query = new FsgsExchangeQueryParam { Identifier = identifier.ToString() };

						docEx = _dalFacade.Repositories.ExchangeRepository.Query(query).FirstOrDefault();

						// FirstOpen is written only once: on later calls the record already
						// exists, so no save or commit happens and the scope is disposed after
						// reading only.
						if (!docEx.HistoryRecords.Any(h => h.Action == DocumentHistoryAction.FirstOpen))
						{
							docEx.AddHistoryRecord(DocumentHistoryAction.FirstOpen, DateTime.Now, _identityService.GetCurrentUserLogin());
							_dalFacade.Repositories.ExchangeRepository.Save(docEx);
							scope.Commit();
						}
					}

					// This runs after the scope is disposed, so navigation and event publishing
					// happen outside the unit of work, using the exchange loaded above.
					OpenExchange(docEx, viewMode, docEx.Connection, openAction);
				};
		}

		/// <summary>
		/// открываем документооборот
		/// </summary>
		/// <param name="exchange">документооборот</param>
		/// <param name="viewMode">Режим отображения</param>
		/// <param name="connection">Связь, по которой принимается/передается документ</param>
		private void OpenExchange(IDocumentExchange exchange, ViewMode viewMode, IConnection connection, Action<string> OpenItem)
		{
			// Both letter types and Mailing share the letter view, Report goes to the statistical
			// report path, and any other type throws.
			switch (exchange.Type)
			{
				case ExchangeType.RespondentLetter:
				case ExchangeType.FsgsLetter:
				case ExchangeType.Mailing:
					{
						//Момент перехода из полнофункционального просмотра ТР в "письма"
						_regionManager.RequestNavigate("inf:ReportingContentPanelRegion",
							ViewNames.FsgsWriteMailView);
						// Navigation is requested first because a Prism event reaches only the
						// subscribers present when it is published. The viewMode is not passed on
						// here, since the exchange constructor of ViewLetterEventArgs always sets
						// Edit.
						_eventAggregator.GetEvent<ViewLetterEvent>().Publish(new ViewLetterEventArgs(exchange));
						break;
					}
				case ExchangeType.Report:
					{
						OpenStatisticalReportExchange(OpenItem, exchange, viewMode);
						break;
					}
				default:
					{
						throw new Exception("Неудаётся открыть документооборот заданного типа.");
					}
			}
		}

		private void OpenStatisticalReportExchange(Action<string> openAction, IDocumentExchange exchange, ViewMode viewMode)
		{
			// Получаем первую транзакцию документооборота
			var firstTransactionType = _exchangeConfig.FirstTransactionType(exchange);
			// The first transaction is the one whose type matches what the configuration names as
			// first for this exchange; if several match, the earliest one in the list is taken.
			var firstTransaction = exchange.Transactions.FirstOrDefault(t => t.Type == firstTransactionType);
			// Проверяем, есть ли данная транзакция
			if (firstTransaction.IsNull())
			{
				// Without that transaction, nothing is opened and no error is raised.
				return;
			}
			// Получаем нужный документ
			var statisticalReport = firstTransaction.Documents.FirstOrDefault(d => d.Type == DocumentType.Report);
			if (statisticalReport.IsNotNull())
			{
				OpenStatisticalReport(openAction, viewMode, statisticalReport);
			}
			else
			{
				// With no Report document, an AccountantReport throws because this module does not
				// show that type, and with neither document the method returns silently; for
				// example, documents [AccountantReport] throws and an empty document list does
				// nothing.
				var balance = firstTransaction.Documents.FirstOrDefault(d => d.Type == DocumentType.AccountantReport);
				if (balance.IsNotNull())
				{
					throw new Exception(
						"Документооборот содержит файлы бухгалтерской отчетности. Просмотр файлов данного типа поддерживается исключительно модулем налоговой отчетности.");
				}
			}
		}

		private void OpenStatisticalReport(Action<string> openAction, ViewMode viewMode, IDocument statisticalReport)
		{
			var e = new ViewDocumentEvent { ViewMode = viewMode, Document = statisticalReport };
			// The view is opened through the callback before publishing, so that a subscriber
			// already exists when the event goes out; Connection is left unset in this event.
			openAction(ViewNames.FsgsDocumentView);
			_eventAggregator.GetEvent<ViewDocumentEvent>().Publish(e);
		}

		#endregion
	}
}
