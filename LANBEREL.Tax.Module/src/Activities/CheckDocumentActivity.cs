namespace LANBEREL.Tax.Module.Activities
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using Microsoft.Practices.Prism.Events;
	using LANBEREL.CameralCheckModel.Entities;
	using LANBEREL.CameralCheckModel.Enums;
	using LANBEREL.TalmetraCheck;
	using LANBEREL.TalmetraCore.Entities;
	using LANBEREL.TalmetraCore.Enums;
	using LANBEREL.Infrastructure.DAL.Enums;
	using LANBEREL.Infrastructure.DAL.Services;
	using LANBEREL.Infrastructure.Interface.Entities;
	using LANBEREL.Repository.Activities;
	using LANBEREL.Repository.Enums;
	using LANBEREL.Repository.ProgressReport;
	using LANBEREL.Tax.DAL;
	using LANBEREL.Tax.DAL.Entities;
	using LANBEREL.Tax.DAL.Enums;
	using LANBEREL.Tax.DAL.Services;
	using LANBEREL.Tax.FormInfrastructure.Talmetra;
	using LANBEREL.Tax.FormInfrastructure.Forms;
	using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
	using LANBEREL.Tax.LogicLayer.Services;
	using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Utility;
	using LANBEREL.Tax.Module.Constants;
	using LANBEREL.Tax.Module.Events;
	using LANBEREL.Tax.Module.Factories;
	using LANBEREL.Tax.Module.Views;
	using LANBEREL.Utility.Collections;
	using LANBEREL.Utility.Common;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Extensions.EnumExtensions;
	using LANBEREL.Utility.MVVM;
	using LANBEREL.Utility.WPF;
	using LANBEREL.UnitOfWork;

	/// <summary>
	/// The check document activity.
	/// </summary>
	public sealed class CheckDocumentActivity : Activity, IDocumentCheckDisplayEmbeddedActivity, IDocumentCheckActivity
	{
		/// <summary>
		/// The _talmetra service.
		/// </summary>
		private readonly ITaxTalmetraService _talmetraService;

		/// <summary>
		/// The _cameral service
		/// </summary>
		private readonly ICameralCheckService _cameralService;

		/// <summary>
		/// The _uow service.
		/// </summary>
		private readonly ITaxUoWService _uowService;

		/// <summary>
		/// The _dalFacade.
		/// </summary>
		private readonly ITaxDalFacade _dalfacade;

		/// <summary>
		/// The schemas facade.
		/// </summary>
		private readonly IFormSchemasFacade _schemasFacade;

		/// <summary>
		/// The _doc status service.
		/// </summary>
		private readonly IDocInfrastructureStatusService _docStatusService;

		/// <summary>
		/// The _event aggregator.
		/// </summary>
		private readonly IEventAggregator _eventAggregator;

		/// <summary>The view factory</summary>
		private readonly ITaxViewFactory _viewFactory;

		/// <summary>The document info factory</summary>
		private readonly IDocumentInfoFactory _documentInfoFactory;

		/// <summary>The doc to check.</summary>
		private IDocument _docToCheck;

		/// <summary>The _display check results.</summary>
		private bool _displayCheckResults;

		/// <summary>
		/// The show modal.
		/// </summary>
		private Action<string> _showModal;

		/// <summary>
		/// The _user dialog.
		/// </summary>
		private Action<string> _userDialog;

		/// <summary>
		/// The show in region action.
		/// </summary>
		private Action<object> _showInRegionAction;

		/// <summary>
		/// The show confirm action.
		/// </summary>
		private Func<string, bool> _showConfirmAction;

		private readonly Action<Action> _runInUI;

		/// <summary>
		/// Initializes a new instance of the <see cref="CheckDocumentActivity"/> class.
		/// </summary>
		/// <param name="docToCheck">The doc to check.</param>
		/// <param name="talmetraService">The talmetra service.</param>
		/// <param name="cameralService">The cameral service.</param>
		/// <param name="uowService">The uow service.</param>
		/// <param name="dalfacade">The dalfacade.</param>
		/// <param name="eventAggregator">The event aggregator.</param>
		/// <param name="schemasFacade">The schemas facade.</param>
		/// <param name="docStatusService">The doc status service.</param>
		/// <param name="viewFactory"></param>
		/// <param name="documentInfoFactory"></param>
		/// <param name="appSetiings"></param>
		/// <param name="runInU"></param>
		public CheckDocumentActivity(IDocument docToCheck, ITaxTalmetraService talmetraService, ICameralCheckService cameralService, ITaxUoWService uowService, ITaxDalFacade dalfacade, IEventAggregator eventAggregator, IFormSchemasFacade schemasFacade, IDocInfrastructureStatusService docStatusService, ITaxViewFactory viewFactory, IDocumentInfoFactory documentInfoFactory, IApplicationSettingsService appSetiings, Action<Action> runInU)
		{
			this._docToCheck = docToCheck;
			// Read once at construction, so a settings change takes effect only for activities
			// created afterwards.
			this.CameralChecksEnabled = appSetiings.GetSetting<bool>("inf:EnableCameralChecks");
			this._talmetraService = talmetraService;
			this._cameralService = cameralService;
			this._uowService = uowService;
			this._dalfacade = dalfacade;
			_schemasFacade = schemasFacade;
			this._docStatusService = docStatusService;
			this._eventAggregator = eventAggregator;
			this._viewFactory = viewFactory;
			this._documentInfoFactory = documentInfoFactory;
			// When no runner is passed, UI work is marshalled through the shared UI dispatcher; a
			// caller can pass its own runner to run the view code elsewhere.
			this._runInUI = runInU ?? (action =>
			{
				UIThreadDispatcher.Instance.Invoke(action);
			});
		}

		/// <summary>Gets a value indicating whether is document valid.</summary>
		public bool? IsDocumentValid { get; private set; }

		/// <summary>
		/// Gets a value indicating whether cameral checks are enabled
		/// </summary>
		public bool CameralChecksEnabled { get; }

		/// <summary>
		/// The inner run.
		/// </summary>
		/// <param name="progress">
		/// The progress.
		/// </param>
		protected override void InnerRun(IProgressReport progress)
		{
			// IsDocumentValid ends as true (no errors found), false (TALMETRA or cameral errors) or
			// null (the check itself threw); UpdateDocsCheckState maps these three to the stored
			// check state.
			try
			{
				this.IsDocumentValid = true;
				IEnumerable<ICameralCheckResult> ccheckResults = null;
				progress.ReportProgress(string.Format("Начата проверка документа {0}", this._docToCheck.Name));

				// Include documents are fetched, and the user is asked about them, before the main
				// document is checked, so the cameral check can receive the same set that the TALMETRA
				// include pass uses later.
				var includeDocuments = this.GetIncludeDocuments();

				// The content stream may already have been read, so it is rewound before the TALMETRA
				// check reads it.
				this._docToCheck.Content.Position = 0;
				var talmetraResult = this._talmetraService.Check(this._docToCheck.Content);

				// Cameral checks run only when enabled in settings and when the service has a
				// check for this form; otherwise ccheckResults stays null and every later use must
				// allow for that.
				if (this.CameralChecksEnabled && _cameralService.HasCheckFor(this._docToCheck))
				{
					ccheckResults = _cameralService.Check(this._docToCheck, includeDocuments);
				}

				bool hasTalmetraErrors = talmetraResult.Errors.Count > 0;
				// Only statuses other than Success, NotPerformed and Undefined count as cameral
				// errors, so checks that were skipped or left unresolved do not mark the document
				// invalid.
				bool hasCameralErrors = ccheckResults.IsNotNull() &&
						   ccheckResults.Any(r => !r.CheckStatus.IsAnyOf(ControlCheckStatus.Success, ControlCheckStatus.NotPerformed, ControlCheckStatus.Undefined));

				if (hasTalmetraErrors || hasCameralErrors)
				{
					this.IsDocumentValid = false;
					StringBuilder message = new StringBuilder();
					if (hasTalmetraErrors)
					{
						message.AppendLine(string.Format("В документе {0} обнаружены ошибки ФЛК", this._docToCheck.Name));
					}
					if (hasCameralErrors)
					{
						message.AppendLine(string.Format("В документе {0} обнаружены ошибки камеральных проверок", this._docToCheck.Name));
					}

					progress.ReportValidationError(message.ToString());
				}
				else
				{
					progress.ReportProgress(string.Format("Ошибок в документе {0} не обнаружено\n", this._docToCheck.Name));
				}

				// Include errors are merged into talmetraResult for display only; they never change
				// IsDocumentValid, which reflects the main document alone.
				talmetraResult = this.CheckIncludes(talmetraResult, progress, includeDocuments);

				if (this._displayCheckResults)
				{
					try
					{
						if (this._showInRegionAction != null)
						{
							ITaxDocumentChecksViewModel checksViewModel = null;
							// The view is created and shown on the UI thread. The results are set
							// afterwards, from this thread, on the view model captured inside the
							// UI action, so the runner must finish before it returns or
							// checksViewModel is still null here.
							_runInUI(() =>
							{
								var taxChecks = this._viewFactory.GetChecksView();
								checksViewModel = taxChecks.ViewModel;
								this._showInRegionAction(taxChecks);
							});
							// Cameral results are passed to the view even when they are null.
							checksViewModel.SetCheckResults(talmetraResult, ccheckResults);
						}
						else
						{
							// With no panel action, the document is opened through the modal
							// action, which must be set beforehand.
							GetInfoWithCheck(_docToCheck).Open(this._showModal);
						}
					}
					catch
					{
						throw new Exception("Попытка открыть модальное окно без хоста");
					}
				}
			}
			catch (Exception checkError)
			{
				progress.ReportError(checkError);
				// A failure during checking leaves the validity unknown rather than false.
				this.IsDocumentValid = null;
			}

			// Runs after both success and failure, so the stored check state is saved on every
			// run.
			this.UpdateDocsCheckState();
		}

		/// <summary>
		/// The set show check results to.
		/// </summary>
		/// <param name="yesNoValue">
		/// The yes no value.
		/// </param>
		public void SetShowCheckResultsTo(bool yesNoValue)
		{
			this._displayCheckResults = yesNoValue;
		}

		/// <summary>
		/// The set show modal action.
		/// </summary>
		/// <param name="showModal">
		/// The show modal.
		/// </param>
		public void SetShowModalAction(Action<string> showModal)
		{
			this._showModal = showModal;
		}

		/// <summary>
		/// Sets show in panel action
		/// </summary>
		/// <param name="showAction"></param>
		public void SetShowInPanelAction(Action<object> showAction)
		{
			this._showInRegionAction = showAction;
		}

		public void SetUserDialogRequest(Action<string> userDialog)
		{
			_userDialog = userDialog;
		}

		/// <summary>
		/// Sets the show confirm action
		/// </summary>
		/// <param name="showAction">The show action</param>
		public void SetShowConfirmAction(Func<string, bool> showAction)
		{
			this._showConfirmAction = showAction;
		}

		/// <summary>
		/// Gets the include documents
		/// </summary>
		/// <returns></returns>
		private IEnumerable<IDocument> GetIncludeDocuments()
		{
			// With no form description for this KND and version, there is no list of allowed
			// include forms, so no includes are checked.
			var mainDocFormInfo = this._schemasFacade.GetFormInfo(_docToCheck.Knd, this._docToCheck.Version);
			if (mainDocFormInfo == null)
			{
				return Enumerable.Empty<IDocument>();
			}

			using (_uowService.GetScope())
			{
				// Only related documents whose KND appears among the main form's include forms are
				// kept, loaded with their content.
				var includes =
					this._dalfacade.Repositories.DocumentRepository.Query(new TaxDocumentQueryParam()
					{
						RelatedForDocument = this._docToCheck
					}, this._dalfacade.Includes.DocumentIncludes.IncludeContent)
						.Where(d => mainDocFormInfo.Includs.Any(f => f.KND == d.Knd)).ToArray();

				// The user is asked only when includes exist; with no confirm action set, the
				// includes are checked without asking.
				if (!includes.Any() || (this._showConfirmAction != null && !this._showConfirmAction("Произвести проверку вложенных разделов декларации? Проверка может занять длительное время.")))
				{
					return Enumerable.Empty<IDocument>();
				}

				// The array is materialised inside the scope, so it stays usable after the scope
				// is disposed.
				return includes;
			}
		}

		/// <summary>
		/// Updates docs check state
		/// </summary>
		private void UpdateDocsCheckState()
		{
			const bool expectedValue = true;
			switch (IsDocumentValid)
			{
				case null:
				{
					_docToCheck.CheckState = CheckDocumentState.None;
					break;
				}
				case expectedValue:
				{
					_docToCheck.CheckState = CheckDocumentState.Validate;
					break;
				}
				default:
				{
					_docToCheck.CheckState = CheckDocumentState.Error;
					break;
				}
			}

			// saveDoc refers to the same object as _docToCheck, so the override below is also what
			// gets saved.
			var saveDoc = _docToCheck;
			// Monthly reports are always stored with an undefined check state, whatever the check
			// found.
			if (_docToCheck.ContentType == DocumentContentType.MonthlyReport)
			{
				//Мы проверяем отчёты о налоговых регистрах. Они кривые, проверку проходят из-за этого неверно и доводчик над ними всегда красный, что раздражает
				_docToCheck.CheckState = CheckDocumentState.None;
			}

			using (var uow = _uowService.GetScope())
			{
				this._dalfacade.Repositories.DocumentRepository.Save(saveDoc);
				uow.Commit();
			}
		}

		/// <summary>Gets info with check.</summary>
		/// <param name="document">The document.</param>
		/// <returns>The <see cref="IDocumentInfo"/>.</returns>
		public IDocumentInfo GetInfoWithCheck(IDocument document)
		{
			return this._documentInfoFactory.GetInfoAbout(document, OpenDocumentWithCheck);
		}

		/// <summary>
		/// Opens the document with check.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="connection">The connection.</param>
		/// <param name="formInfo">The form info.</param>
		/// <param name="OpenAction">The open action.</param>
		/// <param name="callback">The callback.</param>
		/// <param name="isView">if set to <c>true</c> [is view].</param>
		private void OpenDocumentWithCheck(IDocument document, IConnection connection, IFormInfo formInfo, Action<string> OpenAction, Action callback, bool isView)
		{
			var openArg = this.CreateOpenArg(document, connection, formInfo, OpenAction, callback);
			openArg.ShowCheckResults = true;
			this._eventAggregator.GetEvent<ViewDocumentEvent>().Publish(openArg);
		}

		/// <summary>
		/// Creates the open arguments.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="connection">The connection.</param>
		/// <param name="formInfo">The form info.</param>
		/// <param name="OpenAction">The open action.</param>
		/// <param name="callback">The callback.</param>
		/// <returns>The <see cref="ViewDocumentEventArg"/>.</returns>
		private ViewDocumentEventArg CreateOpenArg(IDocument document, IConnection connection, IFormInfo formInfo, Action<string> OpenAction, Action callback)
		{
			// With no form info given, the form is detected from the content; this can still give
			// null.
			if (formInfo.IsNull())
			{
				formInfo = this._schemasFacade.DetectForm(document.Content);
			}

			// A known form with no form resource opens in the declaration view; in every other
			// case the view is chosen by content type.
			if (formInfo.IsNotNull() && formInfo.FormResource.IsNullEmpty())
			{
				OpenAction(ViewNames.TaxDeclarationView);
			}
			else
			{
				switch (document.ContentType)
				{
					case DocumentContentType.MonthlyReport:
						OpenAction(ViewNames.TaxTextDocumentView);
						break;
					case DocumentContentType.Journal:
					case DocumentContentType.ZENDATRAReport:
						OpenAction(ViewNames.TaxGroupDistributionView);
						break;
					case DocumentContentType.RequestForCertificatesReceived:
					case DocumentContentType.UsnNotice:
					case DocumentContentType.InformationNotice:
						OpenAction(ViewNames.TaxGroupDistributionView);
						break;
					default:
						OpenAction(ViewNames.TaxDocumentView);
						break;
				}
			}

			// Statement mode applies only to documents with status Done whose company is not
			// archived; connection must not be null here.
			var viewMode = this._docStatusService.GetStatementStatusOf(document) == StatementStatus.Completed && !connection.Company.IsArchive
							 ? LANBEREL.FormInfrastructure.ViewMode.Statement
							 : LANBEREL.FormInfrastructure.ViewMode.Default;

			return new ViewDocumentEventArg(document, viewMode, connection, formInfo, document.RelatedRoute, false, callback);
		}

		/// <summary>Checks the includes.</summary>
		/// <param name="talmetraResult">The TALMETRA result.</param>
		/// <param name="progress">The progress.</param>
		/// <param name="includeDocuments">The include documents.</param>
		/// <returns>The <see cref="ITalmetraResult"/>.</returns>
		private ITalmetraResult CheckIncludes(ITalmetraResult talmetraResult, IProgressReport progress, IEnumerable<IDocument> includeDocuments)
		{
			if (includeDocuments == null)
			{
				return talmetraResult;
			}

			foreach (var includeDoc in includeDocuments)
			{
				progress.ReportProgress(string.Format("Начата проверка вложенного документа {0}", includeDoc.Name));
				var event2Result = this._talmetraService.Check(includeDoc.Content);
				if (event2Result.Status == TalmetraStatus.NoError)
				{
					progress.ReportProgress(string.Format("Ошибок в документе {0} не обнаружено\n", includeDoc.Name));
				}
				else
				{
					// Each failing include adds its errors to those gathered so far. Union drops
					// duplicates, and the result object of the last failing include becomes the
					// one returned.
					event2Result.Errors = talmetraResult.Errors.Union(event2Result.Errors).ToList();
					talmetraResult = event2Result;
					progress.ReportValidationError(string.Format("В документе {0} обнаружены ошибки ФЛК\n", includeDoc.Name));
				}
			}

			return talmetraResult;
		}
	}
}
