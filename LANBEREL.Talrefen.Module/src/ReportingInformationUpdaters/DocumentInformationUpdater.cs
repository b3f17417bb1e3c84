/*
 * Adapts shared reporting entries for TALREFEN documents. CanUpdate accepts only TALREFEN entries,
 * and Update attaches open, details and delete callbacks, marks whether a matching form exists and
 * rewrites the period name. The callbacks capture the entry and query the database only when they
 * are invoked. Opening goes through DocumentInfoFactory inside an error-handler action, and
 * deletion builds a removal activity for the document's company. Details navigate a region to the
 * document details view on the UI thread.
 */
using Category = Microsoft.Practices.Prism.Logging.Category;
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities.ReportingInformationUpdate;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.Enums;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Talrefen.LogicLayer.Activities;
using LANBEREL.Talrefen.LogicLayer.WorkWithDocuments;
using LANBEREL.Talrefen.Module.Events;
using LANBEREL.Talrefen.Module.Views;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Repository = LANBEREL.Repository;
using Infrastructore = LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Talrefen.FormInfrastructure.Forms;
using System.Linq;
using LANBEREL.Repository.Delegates;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Talrefen.Module.ReportingInformationUpdaters
{
	internal class DocumentInformationUpdater : IReportingInformationUpdater
	{
		private IErrorsHandlerService _errorHandleService;
		private IDocumentInfoFactory _docFactory;
		private ITalrefenActivitiesSet _activitySet;
		private ITalrefenDalFacade _dalFacade;
		private ITalrefenUoWService _uowService;
		private IEventAggregator _eventAggregator;
		private readonly ILoggerFacade _logger;
		private readonly IRegionManager _regionManager;
		private ITalrefenFormInfoRepository _formRepository;

		public DocumentInformationUpdater(IErrorsHandlerService errorHandleService, IDocumentInfoFactory docFactory,
			ITalrefenActivitiesSet activitySet, ITalrefenDalFacade dalFacade, ITalrefenUoWService uowService, IEventAggregator eventAggregator,
			ILoggerFacade logger, IRegionManager regionManager, ITalrefenFormInfoRepository formRepository)
		{
			_errorHandleService = errorHandleService;
			_docFactory = docFactory;
			_activitySet = activitySet;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_eventAggregator = eventAggregator;
			_logger = logger;
			_regionManager = regionManager;
			_formRepository = formRepository;
		}

		/// <summary>
		/// Replaces the open, view-details and delete callbacks on the shared entry, so a repeat
		/// call leaves one set of TALREFEN handlers bound to this entry rather than stacking them.
		/// </summary>
		public void Update(IReportingInformation reportingInfo)
		{
			_logger.Log(string.Format("РПН. Обновление документа {0}...", reportingInfo.Identifier), Category.Debug, Priority.Low);
			// Passing true makes the factory force view mode; passing false lets the document
			// state choose between edit and view.
			reportingInfo.OpenViewAction = (openAction) => OpenDocument(reportingInfo, openAction, isView: true);
			reportingInfo.OpenEditAction = (openAction) => OpenDocument(reportingInfo, openAction, isView: false);
			reportingInfo.ShowDetailsAction = (regionName, checkRegionName) => ShowDetails(reportingInfo, regionName);
			// A form matches when its version equals the entry's version and its reporting label
			// equals the entry's description. Forms without reporting info are skipped, and the
			// first match wins.
			var relatedFile = _formRepository.GetAll()
				.FirstOrDefault(f => f.ReportingInfo != null && f.Version == reportingInfo.Version && f.ReportingInfo.Label == reportingInfo.Description);
			// True only when a matching form exists and that form has a resource.
			reportingInfo.IsDocumentHasTheForm = relatedFile.IsNotNull() && relatedFile.FormResource.IsNotNull();
			// A delete activity is set only for entries flagged as documents; other entries keep
			// whatever DeleteActivity they already had.
			if (reportingInfo.IsDocument)
			{
				reportingInfo.DeleteActivity = RemoveDocument(reportingInfo);
			}
			if (reportingInfo.ReportingPeriod != null)
			{
				// The period code is parsed as a PeriodType string value. On success the period is
				// replaced with one that has the same code and the enum's description as its name;
				// an unknown code leaves the period unchanged.
				var canParse = StringValueAttribute.TryGetFromStringValue<PeriodType>(reportingInfo.ReportingPeriod.PeriodCode);
				if (canParse != null)
				{
					reportingInfo.ReportingPeriod = new LANBEREL.Repository.ReportingPeriod(reportingInfo.ReportingPeriod.PeriodCode,
						canParse.Value.ToDescription());
				}
			}
			_logger.Log("РПН. Завершение обновления документа.", Category.Debug, Priority.Low);
		}

		/// <summary>
		/// Only TALREFEN entries are handled here; entries of other modules are left to other updaters.
		/// </summary>
		public bool CanUpdate(IReportingInformation reportingInfo)
		{
			return reportingInfo.ModuleType == LANBEREL.Repository.Enums.ModuleType.Talrefen;
		}

		private void OpenDocument(IReportingInformation reportingInfo, Action<string> openAction, bool isView)
		{
			// The open call is wrapped by the error handler service under this type and the name
			// OpenDocument, with an empty lambda as the other action. The wrapper is invoked right
			// away.
			_errorHandleService.CreateAction<DocumentInformationUpdater>(this, "OpenDocument", string.Empty,
																							   () => { }, () => _docFactory.GetOpenAction(reportingInfo, isView).Invoke(openAction))
							   .Invoke();
		}

		/// <summary>
		/// Returns a function rather than an activity, so the document and its connection are read
		/// only when deletion is requested.
		/// </summary>
		private Func<ReportConfirmViewDelegate, IActivity> RemoveDocument(IReportingInformation reportingInfo)
		{
			return confirmAction =>
			{
				IDocument document;
				IConnection connection;
				// Both reads share one serializable scope, which ends before the activity is
				// built. A missing document or connection makes First throw.
				using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Serializable))
				{
					document = _dalFacade.Repositories.DocumentRepository.Query(new TalrefenDocumentQueryParam
					{
						Identifier = reportingInfo.Identifier.ToString()
					}).First();
					connection = _dalFacade.Repositories.ConnectionRepository.Query(new TalrefenConnectionQueryParam
					{
						Identifier = document.ConnectionIdentifier
					}).First();
				}
				// The removal list holds only this one document, and the activity is tied to the
				// connection's company.
				return _activitySet.GetRemoveDocumentsActivity(new List<IDocument> { document }, connection.Company);
			};
		}

		/// <summary>
		/// The document is read on the calling thread in a read-committed scope. Navigation and
		/// view-model access are then marshalled to the UI thread at normal priority.
		/// </summary>
		private void ShowDetails(IReportingInformation reportingInfo, string regionName)
		{
			IDocument document;
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadCommited))
			{
				document = _dalFacade.Repositories.DocumentRepository.Query(new TalrefenDocumentQueryParam
				{
					Identifier = reportingInfo.Identifier.ToString()
				}).First();
			}
			ThreadExtensions.Invoke(UIThreadDispatcher.Instance, () =>
			{
				_regionManager.RequestNavigate(regionName, "LANBEREL.Talrefen.Module.Views.TalrefenDocumentDetailsView");
				// After navigation the region must have exactly one active view, and that view
				// must implement the details view interface; otherwise Cast or Single throws.
				_regionManager.Regions[regionName].ActiveViews.Cast<IView<ITalrefenDocumentDetailsViewModel>>().Single().ViewModel.SetDocument(document);
			}, DispatcherPriority.Normal);
		}
	}
}
