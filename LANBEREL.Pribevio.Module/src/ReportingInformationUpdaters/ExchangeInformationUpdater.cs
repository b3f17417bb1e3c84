/*
 * Fills a transport-level exchange record, outgoing or incoming, with UI delegates and display
 * values: open, details and viewed toggle, plus copy for outgoing records only, along with a
 * description, a fixed department label, a region name and a period from the shared set. Each
 * delegate loads the exchange by the record's identifier inside a short unit-of-work scope, then
 * does UI work or publishes events after the scope closes. The viewed toggle saves and commits,
 * then updates reporting statistics and notifies listeners. The copy action loads the exchange's
 * main document and its connection, then hands a copy activity to the activity runner through an
 * event.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.LogicLayer.Services;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Enums;
using LANBEREL.Pribevio.LogicLayer.ReportingStatistic;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.DAL.Repositories;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.FormInfrastructure.SearchParams;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.WPF;
using System.Collections.Generic;

namespace LANBEREL.Pribevio.Module.ReportingInformationUpdaters
{
	/// <summary>
	/// Обновляет данные по транспортному уровню (Исходных. и Входящих документов)
	/// </summary>
	public class ExchangeInformationUpdater : IReportingInformationUpdater
	{
		private IPribevioUoWService _uowService;
		private IPribevioDalFacade _dalFacade;
		private IErrorsHandlerService _errorHandleService;
		private IEventAggregator _eventAggregator;
		private IRegionManager _regionManager;
		/// <summary>
		/// Supplies the open action for an exchange record.
		/// </summary>
		private IExchangeSummaryService _exchFactory;
		/// <summary>
		/// Receives viewed-state changes so the reporting counts follow what was committed.
		/// </summary>
		private IPribevioReportingStatisticRepository _reportingStatistic;
		private readonly IReportingPeriodSet _periodsSet;
		private readonly ILoggerFacade _logger;
		private ICountryRegionsRepository _regionsRep;
		private IPribevioActivitiesSet _activities;
		private ISearchParamService _searchParams;
		private readonly IDocumentSummaryService _docSummaryService;

		public ExchangeInformationUpdater(
			IPribevioUoWService uowService,
			IPribevioDalFacade dalFacade,
			IErrorsHandlerService errorHandleService,
			IEventAggregator eventAggregator,
			IRegionManager regionManager,
			IExchangeSummaryService exchFactory,
			IPribevioReportingStatisticRepository reportingStatistic,
			IReportingPeriodSet periodsSet,
			IPribevioActivitiesSet activities,
			ILoggerFacade logger,
			ICountryRegionsRepository regionsRep,
			ISearchParamService searchParams,
			IDocumentSummaryService docSummaryService)
		{
			_uowService = uowService;
			_dalFacade = dalFacade;
			_errorHandleService = errorHandleService;
			_eventAggregator = eventAggregator;
			_regionManager = regionManager;
			_exchFactory = exchFactory;
			_reportingStatistic = reportingStatistic;
			_periodsSet = periodsSet;
			_logger = logger;
			_activities = activities;
			_regionsRep = regionsRep;
			_searchParams = searchParams;
			_docSummaryService = docSummaryService;
		}

		public void Update(IReportingInformation reportingInfo)
		{
			_logger.Log(string.Format("ФСС. Обновление ДО {0}...", reportingInfo.Identifier), Category.Debug, Priority.Low);
			reportingInfo.OpenViewAction = openAction => OpenExchange(reportingInfo, openAction);
			// The second region argument is ignored, because exchange details use only one region.
			reportingInfo.ShowDetailsAction = (regionName, empty) => ShowExchangeDetails(reportingInfo, regionName);
			reportingInfo.SetViewedAction = () => SetViewedAction(reportingInfo);
			reportingInfo.Description = GetDocumentDescription(reportingInfo);
			// Для транспортного уровня всегда показываем шлюз фсс
			reportingInfo.DepartmentCode = "Шлюз ФСС";

			if (reportingInfo.ReportingPeriod != null)
			{
				// The period is swapped for the shared instance with the same PeriodCode, or set
				// to null if none matches.
				reportingInfo.ReportingPeriod = _periodsSet.AllPeriods.FirstOrDefault(p => p.PeriodCode == reportingInfo.ReportingPeriod.PeriodCode);
			}

			//Доступно только для Исходящих
			if (!reportingInfo.IsIncoming)
				reportingInfo.CopyAction = openAction => Copy(reportingInfo, openAction);

			if (reportingInfo.RegionCode != null)
			{
				reportingInfo.RegionName = _regionsRep.GetRegionName(reportingInfo.RegionCode); 
			}
			_logger.Log("ФСС. Завершение обновления ДО.", Category.Debug, Priority.Low);
		}

		public bool CanUpdate(IReportingInformation reportingInfo)
		{
			// Matches Pribevio records flagged as exchanges, the counterpart of the document
			// updater's IsDocument test.
			return (reportingInfo.ModuleType == ModuleType.Pribevio) && (reportingInfo.IsExchange);
		}

		/// <summary>
		/// Picks a description in one of three ways. A non-empty Knd gives the form type's string
		/// value, or the 4-PRIBEVIO name. A Type code of 9 gives a numbered report title. Any other
		/// case, including a failed code-9 lookup, gives the DocumentType friendly name.
		/// </summary>
		private string GetDocumentDescription(IReportingInformation reportingInfo)
		{
			if (!string.IsNullOrEmpty(reportingInfo.Knd)) // Полученный документ
			{
				var formType = (FormType)Convert.ToInt32(reportingInfo.Knd);
				var result = formType.ToStringValue();
				// For the 4-PRIBEVIO report the name comes from the main document of the first
				// transaction; Single and First throw if the exchange or its transactions are
				// missing.
				if (formType == FormType.Pribevio4)
				{
					using (_uowService.GetScope())
					{
						var transactions = _dalFacade.Repositories.ExchangeRepository
							.Query(new PribevioExchangeQueryParam
							{
								Identifier = reportingInfo.Identifier.ToString()
							}).Single()
							.Transactions;
						var mainDocument = transactions.First().MainDocument;
						result = _docSummaryService.GetProactiveDocName(mainDocument);
					}
				}
				return result;
			}

			if ((byte)reportingInfo.Type == 9) // => Описание
			{
				try
				{
					using (_uowService.GetScope())
					{
						// The title is the surcharge report's friendly name, then "№ ", then the
						// number parameter read from the content of the first transaction's main
						// document. A missing exchange leaves reports null, and an empty
						// transaction list makes First throw; either exception is caught below.
						var reports = _dalFacade.Repositories.ExchangeRepository
							.Query(new PribevioExchangeQueryParam
							{
								Identifier = reportingInfo.Identifier.ToString()
							}).FirstOrDefault();
						return string.Format("{0} № {1}", DocumentType.SurchargeReport.FriendlyName(),
							_searchParams.GetParamValue(
								reports
									.Transactions
									.First()
									.MainDocument.Content,
								PribevioReportParams.NumberDocument));
					}
				}
				catch (Exception ex)
				{
					// Only the message is logged, and control falls through to the generic
					// friendly name.
					_logger.Log(ex.Message, Category.Exception, Priority.Medium);
				}
			}

			return ((DocumentType)(byte)reportingInfo.Type).FriendlyName();
		}

		private void OpenExchange(IReportingInformation reportingInfo, Action<string> openAction)
		{
			// The open action is built per call from the exchange summary service and is given the
			// caller's openAction.
			_errorHandleService.CreateAction(this, "OpenExchange", string.Empty,
				() => { }, () => { _exchFactory.GetOpenAction(reportingInfo).Invoke(openAction); })();
		}

		private void ShowExchangeDetails(IReportingInformation reportingInfo, string regionName)
		{
			_errorHandleService.CreateAction(this, "ShowExchangeDetails", string.Empty,
				() => { }, () =>
				{
					IDocumentExchange exchangeToShowDetails;
					// The query stays inside the scope; only the loaded exchange is carried out to
					// the UI step.
					using (_uowService.GetScope())
					{
						var result = _dalFacade.Repositories.ExchangeRepository
							.Query(new PribevioExchangeQueryParam
							{
								Identifier = reportingInfo.Identifier.ToString()
							})
							.FirstOrDefault();

						// Документ мог быть удален другим пользователем
						if (result == null)
						{
							throw new Exception("Документ удален другим пользователем");
						}
						else
						{
							exchangeToShowDetails = result;
						}
					}

					// The details view is requested in the region first, and the exchange is then
					// published through the selected-exchange event; both steps run on the UI
					// dispatcher.
					UIThreadDispatcher.Instance.Invoke(() =>
					{
						_regionManager.RequestNavigate(regionName, ViewNames.ExchangeDetailsView);
						_eventAggregator.GetEvent<PribevioDocumentExchangeSelectedEvent>().Publish(exchangeToShowDetails);
					}, DispatcherPriority.Normal);
				})();
		}

		private void SetViewedAction(IReportingInformation reportingInfo)
		{
			_errorHandleService.CreateAction(this, "SetViewedAction", string.Empty,
				() => { }, () =>
				{
					IDocumentExchange exchange;
					bool isViewed;
					using (var scope = _uowService.GetScope())
					{
						var result = _dalFacade.Repositories.ExchangeRepository
							.Query(new PribevioExchangeQueryParam
							{
								Identifier = reportingInfo.Identifier.ToString()
							}).FirstOrDefault();
						// Документ мог быть удален другим пользователем
						if (result == null)
						{
							throw new Exception("Документ удален другим пользователем");
						}
						else
						{
							exchange = result;
						}

						// The flag is toggled. If Viewed was false, the result is true and every
						// transaction is marked viewed too. If Viewed was true, the result is
						// false and the transactions keep their own flags.
						isViewed = !exchange.Viewed;
						if (isViewed)
						{
							foreach (var tr in exchange.Transactions)
							{
								tr.Viewed = isViewed;
							}
						}

						exchange.Viewed = isViewed;

						// Save and Commit happen inside the scope, so the statistics update and
						// the events below run only after the commit returns.
						_dalFacade.Repositories.ExchangeRepository.Save(exchange);
						scope.Commit();
					}

					// At this point exchange.Viewed equals isViewed, so the statistics get the new
					// state.
					_reportingStatistic.UpdateOnViewedChanged(exchange, exchange.Viewed);

					_eventAggregator.GetEvent<DocumentViewStateChangedEvent>()
						.Publish(new DocumentViewStateChangedEvent
						{
							DocumentIdentifier = exchange.Identifier.ToString(),
							IsViewed = isViewed,
							modulType = ModuleType.Pribevio,
							NeedClose = false
						});
					// A general change notice with no payload follows the specific view-state
					// event.
					_eventAggregator.GetEvent<DocumentChangedEvent>()
						.Publish(null);
				})();
		}

		private void Copy(IReportingInformation reportingInfo, Action<string> openAction)
		{
			// Loads the main document of the exchange's first transaction, with its content, and
			// that document's connection. It then switches the caller's area to the progress
			// report view and publishes the copy activity to be run.
			_errorHandleService.CreateAction(this, "Copy", string.Empty,
				() => { }, () =>
				{
					IConnection connection;
					IDocument doc;

					using (_uowService.GetScope())
					{
						// First throws if no exchange matches. A null document result raises the
						// deleted-by-another-user exception. The connection is then found by the
						// document's RelatedConnectionIdentifier, and First throws if it is
						// absent.
						var exchange = _dalFacade.Repositories.ExchangeRepository
							.Query(new PribevioExchangeQueryParam
							{
								Identifier = reportingInfo.Identifier.ToString()
							}).First();
						// Документ мог быть удален другим пользователем
						var result = _dalFacade.Repositories.DocumentRepository
							.Query(new PribevioDocumentQueryParam
							{
								Identifier = exchange.Transactions.First().MainDocument.Identifier.ToString()
							}, _dalFacade.Includes.DocumentIncludesSet.LoadContent)
							.FirstOrDefault();
						if (result == null)
						{
							throw new Exception("Документ удален другим пользователем");
						}
						else
						{
							doc = result;
						}
						connection = _dalFacade.Repositories.ConnectionRepository
							.Query(new PribevioConnectionQueryParam {Identifier = doc.RelatedConnectionIdentifier.ToString()})
							.First();
					}
					// The progress view is opened before the activity event is published.
					openAction(CommonViewNames.ProgressReportView);
					Dictionary<IActivity, Action> activities =
						new Dictionary
							<IActivity, System.Action>
						{
							{
								// Pairs the copy activity with a callback that publishes a
								// tree-counter recount for the connection's company.
								_activities
									.GetCopyDocumentsActivity(new[] {doc}, connection, true),
								() =>
								{
									_eventAggregator.GetEvent<RecalcTreeCounters>().Publish(connection.Company);
								}
							}
						};

					_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
						new ActivityRunReportingEventArg("Копирование",
							"Копирование успешно выполнено",
							activities));
				})();
		}
	}
}
