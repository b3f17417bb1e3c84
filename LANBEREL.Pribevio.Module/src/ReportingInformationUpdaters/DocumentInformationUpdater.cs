/*
 * Fills an outgoing document's reporting record with the delegates and display values the UI
 * needs: view, edit, delete, check, send and details actions, a description, a fixed department
 * label, a region name, a flag for a viewable form schema, and a period taken from the shared
 * period set. CanUpdate selects Pribevio records flagged as documents, and Update then fills them.
 * The two lookups that hit the database, the 4-PRIBEVIO name and the details view, each open a
 * unit-of-work scope only for the query. The details view is then built on the UI dispatcher.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Pribevio.LogicLayer.ReportingPeriod;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.DAL.Repositories;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.Module.Views;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Delegates;
using LANBEREL.Repository.Enums;
using Microsoft.Practices.Prism.Events;
using LANBEREL.UnitOfWork;
using Microsoft.Practices.Prism;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Pribevio.Module.ReportingInformationUpdaters
{
	/// <summary>
	/// Обновляет данные по исходящему документу, готовящемуся к отправке
	/// </summary>
	public class DocumentInformationUpdater : IReportingInformationUpdater
	{
		private IPribevioUoWService _uowService;
		private IPribevioDalFacade _dalFacade;
		private IErrorsHandlerService _errorHandleService;
		private IEventAggregator _eventAggregator;
		/// <summary>
		/// Supplies the open, delete, check and send actions for a record, and the name of a
		/// 4-PRIBEVIO document.
		/// </summary>
		private IDocumentSummaryService _docFactory;
		private IPribevioActivitiesSet _activitySet;
		private readonly IReportingPeriodSet _periodsSet;
		private readonly ILoggerFacade _logger;
		private readonly IRegionManager _regionManager;
		private IFormSchemasFacade _formSchemasFacade;
		private ICountryRegionsRepository _regionsRep;

		public DocumentInformationUpdater(
			IPribevioUoWService uowService,
			IPribevioDalFacade dalFacade,
			IErrorsHandlerService errorHandleService,
			IEventAggregator eventAggregator,
			IDocumentSummaryService	docFactory,
			IPribevioActivitiesSet activitySet,
			IReportingPeriodSet periodsSet,
			ILoggerFacade logger,
			IRegionManager regionManager,
			IFormSchemasFacade formSchemasFacade,
			ICountryRegionsRepository regionsRep)
		{
			_uowService = uowService;
			_dalFacade = dalFacade;
			_errorHandleService = errorHandleService;
			_eventAggregator = eventAggregator;
			_docFactory = docFactory;
			_activitySet = activitySet;
			_periodsSet = periodsSet;
			_logger = logger;
			_regionManager = regionManager;
			_formSchemasFacade = formSchemasFacade;
			_regionsRep = regionsRep;
		}

		public void Update(IReportingInformation reportingInfo)
		{
			_logger.Log(string.Format("ФСС. Обновление черновика {0}...", reportingInfo.Identifier), Category.Debug, Priority.Low);
			// Both open delegates go through OpenDocument and differ only in the isView flag: true
			// for read-only viewing, false for editing.
			reportingInfo.OpenViewAction = openAction => OpenDocument(reportingInfo, openAction, true);
			reportingInfo.OpenEditAction = openAction => OpenDocument(reportingInfo, openAction, false);
			reportingInfo.DeleteActivity = _docFactory.DeleteActionFor(reportingInfo);
			reportingInfo.CheckActivity = _docFactory.CheckAction(reportingInfo);
			reportingInfo.SendActivity = _docFactory.SendActivity(reportingInfo);
			reportingInfo.Description = GetDescription(reportingInfo);
			reportingInfo.DepartmentCode = "Шлюз ФСС";
			//Получаем место просмотра документа (отдельное окно или в дереве)
			reportingInfo.ShowDetailsAction = (regionName, checkRegionName) => ShowExchangeDetails(reportingInfo, regionName, checkRegionName);

			// The region name is looked up only when a code is present; otherwise RegionName is
			// left as it was.
			if (reportingInfo.RegionCode != null)
			{
				reportingInfo.RegionName = _regionsRep.GetRegionName(reportingInfo.RegionCode);
			}

			//Активна кнопка просмотр если существует схема по виду формы
			var form = _formSchemasFacade.GetFormByTypeAndVersion((FormType)Convert.ToInt32(string.IsNullOrEmpty(reportingInfo.Knd) ? null : reportingInfo.Knd), reportingInfo.Version);
			// An empty or null Knd becomes a null string, which Convert.ToInt32 turns into 0, so
			// the lookup runs with FormType 0. The flag is true only when a form is found and it
			// carries a FormResource.
			var isDocumentHasTheForm = form.IsNotNull() && form.FormResource.IsNotNull();
			reportingInfo.IsDocumentHasTheForm = isDocumentHasTheForm;

			if (reportingInfo.ReportingPeriod != null)
			{
				// Replaces the record's period with the instance from the shared period set that
				// has the same PeriodCode; if none matches, FirstOrDefault leaves ReportingPeriod
				// null.
				reportingInfo.ReportingPeriod = _periodsSet.AllPeriods.FirstOrDefault(p => p.PeriodCode == reportingInfo.ReportingPeriod.PeriodCode);
			}
			_logger.Log("ФСС. Завершение обновления черновика.", Category.Debug, Priority.Low);
		}

		/// <summary>
		/// Only PRIBEVIO drafts are handled here; exchanges go to ExchangeInformationUpdater.
		/// </summary>
		public bool CanUpdate(IReportingInformation reportingInfo)
		{
			return reportingInfo.ModuleType == ModuleType.Pribevio && reportingInfo.IsDocument;
		}

		/// <summary>
		/// With a Knd, the name is the form type's string value, or for 4-PRIBEVIO the name built
		/// from the stored document. Without one, it is the friendly name of the record's Type read
		/// as a byte-sized DocumentType.
		/// </summary>
		private string GetDescription(IReportingInformation reportingInfo)
		{
			string result;
			if (!string.IsNullOrEmpty(reportingInfo.Knd)) // Полученный документ
			{
				var formType = (FormType) Convert.ToInt32(reportingInfo.Knd);
				result = formType.ToStringValue();
				// The 4-PRIBEVIO report takes its name from the stored document, so this branch
				// opens a unit of work and queries the database during the update.
				if (formType == FormType.Pribevio4)
				{
					using (_uowService.GetScope())
					{
						// Single needs exactly one document with this identifier and throws on
						// none or several.
						var document = _dalFacade.Repositories.DocumentRepository
							.Query(new PribevioDocumentQueryParam
							{
								Identifier = reportingInfo.Identifier.ToString()
							}).Single();
						result = _docFactory.GetProactiveDocName(document);
					}
				}
			}
			else
				result = ((DocumentType) (byte) reportingInfo.Type).FriendlyName();

			return result;
		}

		private void OpenDocument(IReportingInformation reportingInfo, Action<string> openAction, bool isView)
		{
			// CreateAction builds a delegate from an empty first lambda and the work lambda, and
			// the trailing call invokes it at once; the summary service's open action receives the
			// caller's openAction.
			_errorHandleService.CreateAction(this, "OpenDocument", string.Empty,
				() => { }, () =>
				{
					_docFactory
							.GetOpenAction(reportingInfo, isView)
							.Invoke(openAction);
				})();
		}

		private void ShowExchangeDetails(IReportingInformation reportingInfo, string regionName,
			string checkRegionName)
		{
			_errorHandleService.CreateAction(this, "ShowExchangeDetails", string.Empty,
				() => { }, () =>
				{
					IDocument showDocument;

					using (_uowService.GetScope())
					{
						// The document is loaded with its connection included, and the scope is
						// closed before any UI work starts.
						var result = _dalFacade.Repositories.DocumentRepository
							.Query(new PribevioDocumentQueryParam
							{
								Identifier = reportingInfo.Identifier.ToString()
							}, _dalFacade.Includes.DocumentIncludesSet.LoadConnection)
							.FirstOrDefault();

						// Документ мог быть удален другим пользователем
						if (result == null)
						{
							throw new Exception("Документ удален другим пользователем");
						}
						else
						{
							showDocument = result;
						}
					}

					// RequestNavigate must run first so the region holds the details view; Single
					// then expects exactly one active view in that region.
					UIThreadDispatcher.Instance.Invoke(() =>
					{
						_regionManager.RequestNavigate(regionName, ViewNames.PribevioDirtyDetailsView);
						var dController =
							_regionManager.Regions[regionName].ActiveViews.Single() as IView<IPribevioDirtyDetailsViewModel>;

						dController
							.ViewModel
							.SetDocument(showDocument, view =>
							{
								// The view handed back by the view model replaces whatever the
								// check region currently holds.
								_regionManager.ClearRegionSafely(checkRegionName);
								_regionManager.AddToRegion(checkRegionName, view);
							});
					}, DispatcherPriority.Normal);
				})();
		}
	}
}
