/*
 * Opens one Pribevio document in a modal view and reports failures instead of throwing them.
 * InnerRun first reloads the document together with its connection inside a read-only unit-of-work
 * scope. It then wraps the document in a DocumentInfo and calls Open with the stored modal action
 * and view flag. The callback captured there opens the document view by name and publishes
 * PribevioOpenDocumentEvent with the mode, document and connection.
 */
using System;
using System.Linq;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure;

namespace LANBEREL.Pribevio.Module.Activities
{
	public sealed class ViewDocumentActivity:Activity, IDocumentViewActivity
	{
		private Action<string> _openModal;
		private readonly IEventAggregator _eventAggregator;
		private ViewMode _viewMode;
		/// <summary>
		/// Defaults to false, so the mode comes from IsDirty unless SetOpenModalAction(true) forces
		/// read-only viewing.
		/// </summary>
		private bool _isView = false;
		private IDocument _docToView;
		private bool _displayCheckResults;
		private readonly IPribevioDalFacade _dalFacade;
		private readonly IPribevioUoWService _uowService;


		public ViewDocumentActivity(IDocument docToView, IEventAggregator eventAggregator, IPribevioDalFacade dalFacade, IPribevioUoWService uowService)
		{
			_eventAggregator = eventAggregator;
			_dalFacade = dalFacade;
			_uowService = uowService;
			_docToView = docToView;
		}

		public bool HasError { get; set; }
		public Exception ViewException { get; private set; }

		protected override void InnerRun(IProgressReport progress)
		{
			// Only the flag is reset per run; ViewException keeps the previous exception until a
			// new failure replaces it.
			HasError = false;
			try
			{
				GetInfoAbout(_docToView).Open(_openModal, _isView, null);
			}
			catch (Exception ex)
			{
				HasError = true;
				ViewException = ex;
				progress.ReportError(ex);
			}
		}

		public void SetShowCheckResultsTo(bool yesNoValue)
		{
			_displayCheckResults = yesNoValue;
		}

	    public void SetOpenModalAction(bool isView)
	    {
	        _isView = isView;
	    }

		public void SetOpenModalAction(Action<string> openModal)
		{
			_openModal = openModal;
		}

		private IDocumentInfo GetInfoAbout(IDocument document)
		{
			// Example: a dirty document gets Edit here, but OpenItem still switches it to View
			// when the isView argument it receives is true.
			var viewMode = document.IsDirty ? ViewMode.Edit : ViewMode.View;
			var connection = GetConnectionFor(document);
			// The open callback ignores its third argument and uses the viewMode and connection
			// computed now, not at the moment it is invoked.
			return new DocumentInfo(document.CreationDate, document.Type.FriendlyName(), document.Identifier.ToString(), LANBEREL.Repository.Enums.ModuleType.Pribevio, connection.Company, Infrastructure.DAL.Enums.StatementStatus.Dirty, document.Type.FriendlyName(), "", null,
			(action,isView, callback) => OpenItem(document, viewMode, connection, action, isView), document.Viewed, null);
		}


		private void OpenItem(IDocument document, ViewMode viewMode, IConnection connection, Action<string> openModalAction, bool isView)
		{
			if (isView)
			{
				viewMode = ViewMode.View;
			}

			openModalAction(Constants.ViewNames.PribevioDocumentView);
			this.ConfigureOpenEvent(document, viewMode, connection, false);
		}

		private void ConfigureOpenEvent(IDocument document, ViewMode viewMode, IConnection connection, bool isNeedCheck)
		{
			_eventAggregator
				.GetEvent<PribevioOpenDocumentEvent>()
				.Publish(new PribevioOpenDocumentEvent() { Mode = viewMode, Document = document, Connection = connection, IsNeedCheck = isNeedCheck });
		}

		private IConnection GetConnectionFor(IDocument document)
		{
			using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
			{
				// Reload returns null when the row no longer exists, and that becomes an exception
				// caught by InnerRun.
				document = _dalFacade.Repositories.DocumentRepository.Reload(document, _dalFacade.Includes.DocumentIncludesSet.LoadConnection);
				if (document == null)
				{
					throw new Exception("Документ удален другим пользователем");
				}

				// First throws if no connection matches the document's
				// RelatedConnectionIdentifier, which also ends up in InnerRun's catch.
				return
					_dalFacade.Repositories.ConnectionRepository.Query(new PribevioConnectionQueryParam { Identifier = document.RelatedConnectionIdentifier.ToString() })
						.First();
			}
		}
	}
}
