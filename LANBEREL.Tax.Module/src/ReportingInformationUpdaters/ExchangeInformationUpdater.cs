/*
 * Prepares tax exchange document entries for display. Update attaches open, details, viewed and
 * copy callbacks to an IReportingInformation and fills in its description, reporting period,
 * region name and department code. CanUpdate limits this to tax-module exchange entries. The copy,
 * details and viewed callbacks query the document afresh by identifier inside a unit-of-work
 * scope, then do their UI or service work after leaving it and publish Prism events so views and
 * counters refresh. Those callbacks and opening run through the error handler service's
 * CreateAction wrapper, while copying the identifier to the clipboard does not.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.FormInfrastructure.ReportingPeriod;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Converting;
using LANBEREL.Utility.WPF;
using AdditionalAction = LANBEREL.Infrastructure.DAL.Entities.AdditionalAction;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Utility.Extensions.StringExtensions;
using TaxDocumentQueryParam = LANBEREL.Tax.DAL.TaxDocumentQueryParam;
using LANBEREL.Utility.Extensions.ObjectExtensions;

namespace LANBEREL.Tax.Module.ReportingInformationUpdaters
{
	/// <summary>
	/// Обновление обмена
	/// </summary>
	public class ExchangeInformationUpdater : IReportingInformationUpdater
	{
		/// <summary>
		/// Provides the unit-of-work scopes that every repository query in this class runs inside.
		/// </summary>
		private ITaxUoWService _uowService;
		private ITaxDalFacade _dalFacade;
		private IErrorsHandlerService _errorHandleService;
		private IEventAggregator _eventAggregator;

        private IRegionManager _regionManager;

        private IFormSchemasFacade _formSchemaFacade;
        private IDocumentInfoFactory _docFactory;
		private IDocumentStatusService _viewStatusService;
        private ISearchParamEngineService _searchService;

        /// <summary>
        /// Supplies the period instances that Update swaps in by period code.
        /// </summary>
        private readonly IReportingPeriodSet _periodsSet;
        private readonly ITaxActivitiesSet _activities;
        /// <summary>
        /// Turns a region code into the region name shown on the entry.
        /// </summary>
        private ICountryRegionsRepository _regionsRep;
        private readonly ILoggerFacade _logger;

		public ExchangeInformationUpdater(ITaxUoWService uowService, ITaxDalFacade dalFacade, IErrorsHandlerService errorHandleService,
			IEventAggregator eventAggregator, IRegionManager regionManager, IFormSchemasFacade formSchemaFacade,
			IDocumentInfoFactory docFactory, IDocumentStatusService viewStatusService, ISearchParamEngineService searchService,
			IReportingPeriodSet periodsSet, ILoggerFacade logger, ITaxActivitiesSet activities, ICountryRegionsRepository regionsRep)
		{
			_uowService = uowService;
			_dalFacade = dalFacade;
			_errorHandleService = errorHandleService;
			_eventAggregator = eventAggregator;
			_regionManager = regionManager;
			_formSchemaFacade = formSchemaFacade;
            _docFactory = docFactory;
			_viewStatusService = viewStatusService;
            _searchService = searchService;
			_periodsSet = periodsSet;
			_logger = logger;
			_activities = activities;
            _regionsRep = regionsRep;
		}

		
		/// <summary>
		/// Nothing is loaded from the database here. The callbacks are closures over reportingInfo
		/// and only query when invoked. Copy is attached only for outgoing entries, and the
		/// copy-identifier action only for unfinished declarations (see AddAdditionalActions).
		/// </summary>
		public void Update(IReportingInformation reportingInfo)
		{
            _logger.Log("ФНС. Обновление ДО " + reportingInfo.Identifier + "...", Category.Debug, Priority.Low);

			reportingInfo.OpenViewAction = openAction => OpenExchange(reportingInfo, openAction);
			reportingInfo.ShowDetailsAction = (regionName, checkRegionName) => ShowExchangeDetails(reportingInfo, regionName);
			reportingInfo.SetViewedAction = () => SetViewedAction(reportingInfo);

			if (!reportingInfo.IsIncoming)
			{
				reportingInfo.CopyAction = x => Copy(reportingInfo, x);
			}

			AddAdditionalActions(reportingInfo);

			// Type holds a DocumentContentType as an int; the branches below choose how
			// Description is found for it.
			DocumentContentType type = (DocumentContentType)reportingInfo.Type;
			if (type == DocumentContentType.Declaration || type == DocumentContentType.RealtyDeclaration || type == DocumentContentType.CadastralDeclaration
				|| type == DocumentContentType.Notification || type == DocumentContentType.A1151001Declaration || type == DocumentContentType.A1162011Bankruptcy)
			{
                reportingInfo.Description = type.FriendlyName();
			}
			else if (type == DocumentContentType.Requirement)
			{
			    // An empty or missing Version is passed on as zero rather than parsed.
			    decimal version = !string.IsNullOrEmpty(reportingInfo.Version) ? reportingInfo.Version.ToDecimal() : decimal.Zero;
					
				reportingInfo.Description = _docFactory.GetRequirementName(reportingInfo.Identifier, reportingInfo.Knd, version);
			}
			else
			{
				// For other types nothing is looked up without a version, and an existing
				// Description is never overwritten. A form label is used only when the lookup
				// returns a form and Description is still empty.
				if (!string.IsNullOrEmpty(reportingInfo.Version))
				{
					IFormInfo formInfo = null;

					decimal docVersion = reportingInfo.Version.ToDecimal();

					// This KND is not looked up under its own code and version; a fixed KND with
					// version 5.03 is used instead.
					if (reportingInfo.Knd == "1184002" /*Декларация по НДФЛ*/)
					{
						string knd = "1165034";
						decimal version = 5.03m;
						formInfo = _formSchemaFacade.GetFormInfo(knd, version);
					}
					else
					{
						formInfo = _formSchemaFacade.GetFormInfo(reportingInfo.Knd, docVersion);
					}

					if (formInfo.IsNotNull() && reportingInfo.Description.IsNullEmpty())
					{
						reportingInfo.Description = formInfo.Label;
					}
				}
			}

			if (reportingInfo.ReportingPeriod != null)
			{
				// Replaces the period with the instance from the shared period set that has the
				// same PeriodCode. If no period has that code, the entry ends up with no period.
				reportingInfo.ReportingPeriod = _periodsSet.AllPeriods.FirstOrDefault(p => p.PeriodCode == reportingInfo.ReportingPeriod.PeriodCode);
			}

			if (type == DocumentContentType.RealtyDeclaration || type == DocumentContentType.RequirementRejection)
			{
				// These two types are shown without a reporting year.
				reportingInfo.ReportingYear = null;
			}

			if (reportingInfo.RegionCode != null)
			{
                reportingInfo.RegionName = _regionsRep.GetRegionName(reportingInfo.RegionCode);
			}

		    if (!string.IsNullOrEmpty(reportingInfo.DepartmentCode))
		    {
                // Each slash-separated part is parsed as an integer and zero-padded to four
                // digits, e.g. "12/5" becomes "0012/0005". A non-numeric part makes int.Parse
                // throw.
                reportingInfo.DepartmentCode = String.Join("/", reportingInfo.DepartmentCode.Split('/').Select(s => int.Parse(s).ToString("0000")).ToArray());
		    }

			// Runs after the formatting above, so for notifications the formatted code is replaced
			// by a fixed label.
			if (type == DocumentContentType.Notification)
			{
				reportingInfo.DepartmentCode = "Оператор";
			}

			_logger.Log("ФНС. Завершение обновления ДО.", Category.Debug, Priority.Low);
		}




		/// <summary>
		/// Only tax-module entries that are exchange documents are handled by this updater.
		/// </summary>
		public bool CanUpdate(IReportingInformation reportingInfo)
		{
			return reportingInfo.ModuleType == ModuleType.Tax && reportingInfo.IsExchange;
		}

		

		/// <summary>
		/// Loads the document with content, route, tax data and attachments, plus the connection of
		/// its route. It then shows the progress view and hands the copy activity to the activity
		/// runner. First is used, so a missing document or connection throws instead of yielding
		/// null.
		/// </summary>
		private void Copy(IReportingInformation reportingInfo, Action<string> openAction)
		{

			_errorHandleService.CreateAction<ExchangeInformationUpdater>(this, "Copy", () =>
			{
				IDocument doc;
				IConnection morfChain;

				using (_uowService.GetScope())
				{
					IDocumentRepository documentRepository = _dalFacade.Repositories.DocumentRepository;
					IDocumentIncludesSet docIncludes = _dalFacade.Includes.DocumentIncludes;

					var defIncludes = docIncludes.IncludeContent.With(docIncludes.IncludeRoute).With(docIncludes.IncludeTax).With(docIncludes.LoadAttachments);

					TaxDocumentQueryParam param = new TaxDocumentQueryParam
					{
						Identifiers = new[] { reportingInfo.Identifier.ToString() }
					};

					doc = documentRepository.Query(param, defIncludes).First();

					IConnectionRepository connectionRepository = _dalFacade.Repositories.ConnectionRepository;
					ConnectionQueryParam connectionQuery = new ConnectionQueryParam()
					{
						RouteIdentifier = doc.RelatedRoute.Identifier.ToString()
					};

					morfChain = connectionRepository.Query(connectionQuery).First();
				}

				// The document and connection loaded above are used here after the scope has been
				// disposed.
				openAction.Invoke(CommonViewNames.ProgressReportView);
                // Maps the copy activity to a follow-up callback that publishes RecalcTreeCounters
                // for the same connection. The ActivityRunReportingEvent carries this map together
                // with the title and the success message.
                IDictionary<IActivity, Action> dict = new Dictionary<IActivity, Action>
				                                          	{{_activities.GetCopyDocumentsActivity(doc, morfChain, true), 
					                                            () => _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(morfChain)}};

				_eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Копирование", "Копирование успешно выполнено", dict));
			}).Invoke();
		}

		/// <summary>
		/// No database access here: the document factory builds the open action, with the false
		/// flag passed through as is, and it is run with the view-opening callback.
		/// </summary>
		private void OpenExchange(IReportingInformation reportingInfo, Action<string> openAction)
		{
			_errorHandleService.CreateAction<ExchangeInformationUpdater>(this, "OpenExchange", string.Empty,
				() => { }, () =>
				{
					_docFactory.OpenActionFor(reportingInfo, false).Invoke(openAction);	
				}).Invoke();
		}


		/// <summary>
		/// Queries the document by identifier inside a scope and throws if another user has deleted
		/// it, so nothing is navigated for a missing document. Navigation and the selection event
		/// then run on the UI dispatcher.
		/// </summary>
		private void ShowExchangeDetails(IReportingInformation reportingInfo, string regionName)
		{
			_errorHandleService.CreateAction<ExchangeInformationUpdater>(this, "ShowExchangeDetails", string.Empty,
				() => { }, () =>
				{
					IDocument showDocument;

					using (_uowService.GetScope())
					{
						IDocumentRepository documentRepository = _dalFacade.Repositories.DocumentRepository;

						TaxDocumentQueryParam param = new TaxDocumentQueryParam
						{
							Identifiers = new[] { reportingInfo.Identifier.ToString() }
						};

                        _logger.Log("Запрос документа " + reportingInfo.Identifier, Category.Debug, Priority.Low);

						showDocument = documentRepository.Query(param).FirstOrDefault();
						
						if (showDocument == null)
						{
							throw new Exception("Документ удален другим пользователем");
						}
					}

					// RequestNavigate changes WPF views, which must happen on the UI thread, so
					// the call is marshalled there at normal priority.
					UIThreadDispatcher.Instance.Invoke(() =>
					{
                        _logger.Log("Навигация представления...", Category.Debug, Priority.Low);
						_regionManager.RequestNavigate(regionName, ViewNames.ExchangeDetailsView);

                        _logger.Log("Публикация события...", Category.Debug, Priority.Low);
						_eventAggregator.GetEvent<TaxDocumentSelectedEvent>().Publish(showDocument);

					}, DispatcherPriority.Normal);

				}).Invoke();
		}


		/// <summary>
		/// Toggles the viewed flag. needSetViewed is the inverse of the stored Viewed value, so a
		/// viewed document becomes unviewed and an unviewed one becomes viewed.
		/// </summary>
		private void SetViewedAction(IReportingInformation reportingInfo)
		{
			_errorHandleService.CreateAction<ExchangeInformationUpdater>(this, "SetViewedAction", string.Empty,
				() => { }, () =>
				{
					IDocument doc;
					IConnection connection;
					bool needSetViewed;

					using (_uowService.GetScope())
					{
						IDocumentRepository documentRepository = _dalFacade.Repositories.DocumentRepository;

						TaxDocumentQueryParam param = new TaxDocumentQueryParam
						{
							Identifiers = new[] { reportingInfo.Identifier.ToString() }
						};

						// A plain query is used only to find the document. It is then reloaded
						// with history, route, tax data and related message.
						doc = documentRepository.Query(param).FirstOrDefault();

						if (doc == null)
						{
							throw new Exception("Документ удален другим пользователем");
						}

						IDocumentIncludesSet documentIncludesSet = _dalFacade.Includes.DocumentIncludes;

						var includes = documentIncludesSet.IncludeHistory
							.With(documentIncludesSet.IncludeRoute)
							.With(documentIncludesSet.IncludeTax)
							.With(documentIncludesSet.IncludeRelatedMessage);

						doc = documentRepository.Reload(doc, includes);

						param = new TaxDocumentQueryParam
						{
							RelatedForDocument = doc,
							IsAttachment = false
						};

						documentRepository.Query(param).ToList();

						IConnectionRepository connectionRepository = _dalFacade.Repositories.ConnectionRepository;
						var connectionParam = new ConnectionQueryParam
						{
							IsAvailable = true,
							RouteIdentifier = doc.RelatedRoute.Identifier.ToString()
						};

						// Only an available connection for the document's route is taken. With
						// FirstOrDefault the connection can be null, and it is passed on as such.
						connection = connectionRepository.Query(connectionParam).FirstOrDefault();

						needSetViewed = !doc.Viewed;
					}

					// Runs after the scope is disposed, using the document, connection and flag
					// captured inside it.
					_viewStatusService.SetViewStatus(doc, needSetViewed, connection);

					// пересчет плиток на главной
					_eventAggregator.GetEvent<DocumentViewStateChangedEvent>().Publish(new DocumentViewStateChangedEvent
					{
						DocumentIdentifier = doc.Identifier.ToString(),
						IsViewed = needSetViewed,
						modulType = ModuleType.Tax,
						NeedClose = false
					});

					// пересчет счетчиков
                    _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
				}).Invoke();
		}

		/// <summary>
		/// Adds the copy-identifier action only for declaration-like entries whose status is
		/// neither Completed nor Canceled.
		/// </summary>
		private void AddAdditionalActions(IReportingInformation reportingInfo)
		{
			if (IsDeclaration(reportingInfo)
				&& reportingInfo.Status != StatementStatus.Completed
				&& reportingInfo.Status != StatementStatus.Canceled)
			{
				AddCopyIDAction(reportingInfo);
			}
		}

		/// <summary>
		/// This set differs from the description list in Update. Requirements count here unless
		/// their KND is 1165034, while notifications and cadastral declarations do not.
		/// </summary>
		private bool IsDeclaration(IReportingInformation reportingInfo)
		{
			return reportingInfo.Type == (int)DocumentContentType.RealtyDeclaration
				|| reportingInfo.Type == (int)DocumentContentType.Declaration
				|| (reportingInfo.Type == (int)DocumentContentType.Requirement && reportingInfo.Knd != "1165034");
		}

		/// <summary>
		/// The action captures reportingInfo and runs CopyIdentifier when chosen.
		/// </summary>
		private void AddCopyIDAction(IReportingInformation reportingInfo)
		{
			AdditionalAction copyIdentifierAction = new AdditionalAction
			{
				Description = "Скопировать идентификатор",
				Action = () => CopyIdentifier(reportingInfo),
				GeometryResourceKey = "FloppyAroundGeometry"
			};

			reportingInfo.AdditionalActions.Add(copyIdentifierAction);
		}

		/// <summary>
		/// Unlike the other callbacks, this one is not wrapped by the error handler, and the
		/// clipboard is written while the scope is still open. A missing document makes First
		/// throw.
		/// </summary>
		private void CopyIdentifier(IReportingInformation reportingInfo)
		{
			using (_uowService.GetScope())
			{
				IDocumentRepository documentRepository = _dalFacade.Repositories.DocumentRepository;

				TaxDocumentQueryParam param = new TaxDocumentQueryParam
				{
					Identifiers = new[] { reportingInfo.Identifier.ToString() }
				};

				IDocument doc = documentRepository.Query(param).First();
				// The document is reloaded with its content only, because the identifier is read
				// from the content.
				IInclude<IDocument> include = _dalFacade.Includes.DocumentIncludes.IncludeContent;
				doc = documentRepository.Reload(doc, include);

                // Reads the GdN parameter value from the content through the search parameter
                // engine. Clipboard.SetDataObject must be called on an STA thread.
                Clipboard.SetDataObject(_searchService.GetParamValue(doc.Content, TaxParamNames.GdN));
			}
		}

	}
}
