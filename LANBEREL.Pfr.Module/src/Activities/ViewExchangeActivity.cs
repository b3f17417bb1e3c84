#region using block
using System;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer;
using LANBEREL.Pfr.LogicLayer.WorkWithDocuments;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Services;
using LANBEREL.Pfr.LogicLayer.WorkWithDocuments.Implement;
#endregion

namespace LANBEREL.Pfr.Module.Activities
{
	/// <summary>
	/// Активность - открытие входящего письма
	/// </summary> 
	internal class ViewExchangeActivity : Activity, IDocumentViewActivity
	{
		#region Поля

		private readonly IDocumentExchange _documentExchange;
		private readonly IEventAggregator _eventAggregator;
		private readonly IPfrDalFacade _dalFacade;
		private readonly IPfrUoWService _uowService;
		private readonly IRegionManager _regionManager;
		private readonly IDocumentStatusDetector _statusDetector;
		private readonly IPfrFormInfoRepository _formRepository;
		private readonly IWindowsIdentifyService _identityService;
        private Action<string> _openModal;
        private bool _isView;
		#endregion

		#region Конструкторы
		public ViewExchangeActivity(IDocumentExchange documentExchange
			, IEventAggregator eventAggregator
			, IPfrDalFacade dalFacade
			, IPfrUoWService uowService
			, IRegionManager regionManager
			, IDocumentStatusDetector statusDetector
			, IPfrFormInfoRepository formRepository
			, IWindowsIdentifyService identityService)
		{
			_documentExchange = documentExchange;
			_eventAggregator = eventAggregator;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_regionManager = regionManager;
			_statusDetector = statusDetector;
			_formRepository = formRepository;
			_identityService = identityService;
		}

		#endregion

		#region Реализация Activity
		protected override void InnerRun(IProgressReport progress)
		{
			IDocumentInfo openInfo = GetInfoAbout(_documentExchange);
			// _openModal and _isView must be set through the SetOpenModalAction overloads before
			// the run; otherwise they are null and false.
			openInfo.Open(_openModal, _isView, null);
		}
		#endregion

		#region Реализация IDocumentViewActivity
		/// <summary>
		/// Has no effect for this activity.
		/// </summary>
		public void SetShowCheckResultsTo(bool yesNoValue)
		{
		}

		/// <summary>
		/// This overload only stores the view-only flag; it opens no modal.
		/// </summary>
		public void SetOpenModalAction(bool isView)
		{
		    _isView = isView;
		}

	    public void SetOpenModalAction(Action<string> openModal)
	    {
	        _openModal = openModal;
	    }
		public bool HasError { get; set; }
		public Exception ViewException { get; private set; }
		#endregion

		#region Методы

		private IDocumentInfo GetInfoAbout(IDocumentExchange exchange)
		{
			StatementStatus status = _statusDetector.Get(exchange);
			IConnection connection = GetConnectionForExchange(exchange);
			// AddVersion only when the status is RejectedAfterAccept and the company is not
			// archived; a draft letter of such a company opens in Copy, the letter editors' mode
			// for editing the letter in its own exchange (an information collection form is a form
			// document, which Copy would save as a new one); every other status, or any archived
			// company, opens read-only.
			ViewMode viewMode = connection.Company.IsArchive ? ViewMode.View
				: StatementStatus.RejectedAfterAccept == status ? ViewMode.AddVersion
				: StatementStatus.Dirty == status && exchange.Type == ExchangeType.Letter && !exchange.IsInformationCollectionForm ? ViewMode.Copy
				: ViewMode.View;
			// The view mode and connection are computed once here and captured, so the open
			// callback reuses them instead of querying the status and connection again; its
			// callback argument is ignored.
			OpenDocumentInfoDelegate openFunc = (action, isView, callback) => OpenExchange(exchange, viewMode, connection, action, isView);
			return new PfrDocumentInfo(exchange, status, connection.Company, openFunc, null);
		}

		private IConnection GetConnectionForExchange(IDocumentExchange exchange)
		{
			using (_uowService.GetScope())
			{
				PfrConnectionQueryParam connectionQueryParam = new PfrConnectionQueryParam { ConnectionIdentifiers = new[] { exchange.RelatedConnectionIdentifier } };
				// First() throws when no connection matches the exchange's
				// RelatedConnectionIdentifier, so opening fails for an exchange without a stored
				// connection.
				return _dalFacade.Repositories.ConnectionRepository.Query(connectionQueryParam).First();
			}
		}

		/// <summary>
		/// Метод открытия входящего письма
		/// </summary>
		/// <param name="exchange">Экземпляр входящего письма</param>
		/// <param name="viewMode"></param>
		/// <param name="connection"></param>
		/// <param name="openAction"></param>
		/// <param name="isView"></param>
		private void OpenExchange(IDocumentExchange exchange, ViewMode viewMode, IConnection connection, Action<string> openAction, bool isView)
		{
			// An isView request always wins over the AddVersion mode chosen in GetInfoAbout.
			if (isView)
			{
				viewMode = ViewMode.View;
			}
			switch (exchange.Type)
			{
				case ExchangeType.Letter:
					ShowLetter(exchange, connection, viewMode, openAction);
					break;
				case ExchangeType.InformationRequest:
				case ExchangeType.Notification:
					ShowInformation(openAction, exchange, connection, viewMode);
					break;
				case ExchangeType.CoordinationFIOandSNILS:
					ShowFioAndSnils(openAction, exchange, connection, viewMode);
					break;
				case ExchangeType.Payment:
					ShowPayments(exchange, connection, viewMode);
					break;
				case ExchangeType.PreRetirementRequest:
					ShowPreRetirementRequest(openAction, exchange, connection, viewMode);
					break;
				// Exchange types not listed here open nothing and raise no error.
				default:
					break;
			}
		}



		/// <summary>
		/// Метод открытия входящего цсв
		/// </summary>
		/// <param name="exchange"></param>
		/// <param name="connection"></param>
		/// <param name="viewMode"></param>
		private void ShowPayments(IDocumentExchange exchange, IConnection connection, ViewMode viewMode)
		{
			// ВАЖНО!!! Открытие просмотра входящего цсв в модальном режиме в тек момент не используется,
			// в прочих частях системы внутри иного модального окна открытие цсв не было. В результате, текущий EventAggregator
			// использовать для открытия на просмотр нельзя т.к. он будет закрывать себя вместе с родителем. Подразумевалось что event
			// подпишется только после закрытия который мы сразу откроем, но очевидно это не так.
			// Переходит в обычное окно - использование PushEvent для открытия модальных окон в доках, но без надобности модального окна
			// использование EventAggregator."TheEvent".Publish(..)
			_regionManager.RequestNavigate(LANBEREL.Infrastructure.Interface.RegionsNames.REPORTING_CONTENT_PANEL_REGION, ViewNames.OpenDetailsView);
			// Navigation is requested before publishing, so the details view exists in the region
			// when the event arrives; payments ignore openAction and always open in the panel.
			_eventAggregator.GetEvent<ViewDetailsEvent>().Publish(new ViewExchangeEventArgs(viewMode, exchange, null, connection, null));
		}

		private void ShowFioAndSnils(Action<string> openAction, IDocumentExchange exchange, IConnection connection,
			ViewMode viewMode)
		{
			// SingleOrDefault throws if more than one current form is found: a form counts as
			// current when it has no End or its End is later than now.
			var info = _formRepository.GetAll().SingleOrDefault(e => e.DocumentType == PFRDocumentType.FioAndSnilsRequest && (!e.End.HasValue || e.End > DateTime.Now));
			if (info == null)
			{
				throw new Exception("Не найдена визуальная форма для Сверки ФИО и СНИЛС");
			}
			// The view is opened before the event is published, so it can receive the event.
			openAction(ViewNames.PfrDocumentView);
			_eventAggregator.GetEvent<ViewDocumentInExchangeEvent>().Publish(new ViewExchangeEventArgs(viewMode, exchange, exchange.MainDocument, connection, info));
		}

		private void ShowInformation(Action<string> openAction, IDocumentExchange exchange, IConnection connection, ViewMode viewMode)
		{
			openAction(ViewNames.PfrExchangeView);
			_eventAggregator.GetEvent<ViewExchangeEvent>().Publish(new ViewExchangeEventArgs(viewMode, exchange, null, connection, null));
		}

		/// <summary>
		/// Метод открытия входящего письма
		/// </summary>
		/// <param name="exchange">Экземпляр входящего письма</param>
		/// <param name="connection"></param>
		/// <param name="viewMode">режим просмотра - в режиме редактирования или нет</param>
		/// <param name="openAction"></param>
		private void ShowLetter(IDocumentExchange exchange, IConnection connection, ViewMode viewMode, Action<string> openAction)
		{
			// Записываем в историю информацию о том что письмо было открыто
		    using (var scope = _uowService.GetReadWriteScope(false))
			{
				// Проверяем, что письмо еще не было открыто
				if (!exchange.HistoryRecords.Any(h => h.Action == DocumentExchangeHistoryAction.FirstOpen))
				{
					// The Opened record is written only once per letter, and the save and commit
					// happen only in that case, so reopening a letter leaves its history
					// unchanged.
					exchange.AddPfrHistoryRecord(DocumentExchangeHistoryAction.FirstOpen, DateTime.Now,
						_identityService.GetCurrentUserLogin());
					_dalFacade.Repositories.ExchangeRepository.Save(exchange);
					scope.Commit();
				}
			}
			// The checks run in this order, so an exchange with several of these flags set opens
			// in the first matching view.
			if (exchange.IsEVDLayout)
			{
				// formInfoRegister may be null if no EVD layout register form exists; it is
				// published as is.
				IPfrFormInfo formInfoRegister = _formRepository.GetAll()
				.Where(e => e.ReportingInfo != null && e.ReportingInfo.FormType == FormType.MaketEVD)
				.FirstOrDefault();
				_regionManager.RequestNavigate(LANBEREL.Infrastructure.Interface.RegionsNames.REPORTING_CONTENT_PANEL_REGION, ViewNames.LayotEDVView);
				_eventAggregator.GetEvent<CreateExchangeEvent>().Publish(new CreateExchangeEventArgs(viewMode, formInfoRegister, exchange, connection));
			}
			else if (exchange.IsPensionAssignment)
			{
				IPfrFormInfo formInfoRegister = _formRepository.GetAll().Where(e => e.ReportingInfo != null && e.ReportingInfo.FormType == FormType.PensionAssignment).FirstOrDefault();
				_regionManager.RequestNavigate(LANBEREL.Infrastructure.Interface.RegionsNames.REPORTING_CONTENT_PANEL_REGION, ViewNames.PensionAssignmentView);

				_eventAggregator.GetEvent<CreateExchangeEvent>().Publish(new CreateExchangeEventArgs(viewMode, formInfoRegister, exchange, connection));
			}
			else if (exchange.IsWorkerStateRequest)
			{
				_regionManager.RequestNavigate(LANBEREL.Infrastructure.Interface.RegionsNames.REPORTING_CONTENT_PANEL_REGION, ViewNames.WorkerStateRequestView);
				_eventAggregator.GetEvent<CreateExchangeEvent>().Publish(new CreateExchangeEventArgs(viewMode, null, exchange, connection));
			}
			else if (exchange.IsInformationCollectionForm)
			{
				// Throws if the exchange has no transactions or the first transaction has no
				// document of an information collection form type.
				IDocument mainDoc = exchange.Transactions.First().Documents
					.First(t => InformationCollectionForm.Items.Any(f => f.DocumentType == t.DocumentType));
				// The form must match both the document type and the version of the main document;
				// more than one match throws.
				IPfrFormInfo pfrInfo = _formRepository.GetAll().SingleOrDefault(f => f.DocumentType == mainDoc.DocumentType
					&& mainDoc.Version == f.Version);
				if (pfrInfo == null)
				{
					throw new Exception(string.Format("Нет формы версии {0}", mainDoc.Version));
				}
				openAction(ViewNames.InformationCollectionFormView);
				_eventAggregator.GetEvent<ViewDocumentInExchangeEvent>().Publish(new ViewExchangeEventArgs(viewMode, exchange, mainDoc, connection, pfrInfo));
			}
			else
			{
				_regionManager.RequestNavigate(LANBEREL.Infrastructure.Interface.RegionsNames.REPORTING_CONTENT_PANEL_REGION, ViewNames.WriteMailView);
				_eventAggregator.GetEvent<ViewLetterEvent>().Publish(new ViewLetterEventArgs(viewMode, exchange, connection));
			}
		}

		private void ShowPreRetirementRequest(Action<string> openAction, IDocumentExchange exchange, 
			IConnection connection, ViewMode viewMode)
		{
			// MainDocument must not be null here, because its Version is read both in the query
			// and in the error message.
			IPfrFormInfo formInfo = _formRepository.GetAll()
				.SingleOrDefault(f => f.DocumentType == PFRDocumentType.PreRetirementRequest
					&& exchange.MainDocument.Version == f.Version);
			if (formInfo == null)
			{
				throw new Exception(string.Format("Нет формы ЗППВ версии {0}", exchange.MainDocument.Version));
			}
			openAction(ViewNames.PfrDocumentView);
			_eventAggregator.GetEvent<ViewDocumentInExchangeEvent>().Publish(new ViewExchangeEventArgs(viewMode, exchange, exchange.MainDocument, connection, formInfo));
		}

		#endregion
	}
}
