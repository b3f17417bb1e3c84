/*
 * Checks one document and records and reports the outcome, optionally showing the detailed
 * results. InnerRun rewinds the document content and passes it to the check service. For NDS
 * documents it first strips every XML namespace. When cameral checks are enabled, it also runs the
 * control relation checks. Any check error sets IsDocumentValid to false and reports a validation
 * message through the progress report; otherwise it sets true and reports success. The display of
 * results depends on the flag and actions supplied through the three setters, which must be called
 * before the activity runs.
 */
namespace LANBEREL.Pribevio.Module.Activities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    using TalmetraCheck;

    using TalmetraCore.Entities;

    using global::Pribevio.FormInfrastructure.TALMETRA;

    using Microsoft.Practices.Prism.Events;

    using LANBEREL.Pribevio.DAL;
    using LANBEREL.Pribevio.DAL.Builders;
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Pribevio.LogicLayer.Services;
    using LANBEREL.Pribevio.Module.Constants;
    using LANBEREL.Pribevio.Module.Events;
    using LANBEREL.Pribevio.Module.Factories;
    using LANBEREL.Pribevio.Module.Views;
    using LANBEREL.Pribevio.Repository.Enums;
    using LANBEREL.Infrastructure.DAL.Services;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Repository.ProgressReport;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF;
    using LANBEREL.Pribevio.ControlRelationships.Services;
    using LANBEREL.Pribevio.ControlRelationships;

    using SC = LANBEREL.FormInfrastructure.ViewMode;

    /// <summary>
    /// Display behaviour is not passed to the constructor; it comes from SetShowCheckResultsTo,
    /// SetShowModalAction and SetShowInPanelAction, which InnerRun reads from fields.
    /// </summary>
    public sealed class CheckDocumentActivity : Activity, IDocumentCheckActivity, IDocumentCheckDisplayEmbeddedActivity
    {
        /// <summary>
        /// When true, each FLK error is listed on its own line with its description; when false,
        /// only the summary line is written.
        /// </summary>
        private bool _useAdvancedErrorReporting;
        /// <summary>
        /// False by default, so no results view is opened unless SetShowCheckResultsTo(true) is
        /// called.
        /// </summary>
        private bool _displayCheckResults;
        /// <summary>
        /// GetConnectionFor replaces this with the reloaded document instance.
        /// </summary>
        private IDocument _doc;
        private Action<string> _showModalAct;
        /// <summary>
        /// When set, this takes precedence over _showModalAct for displaying results.
        /// </summary>
        private Action<object> _showInRegionAction;

        private IPribevioTalmetraService _checkService;
        private IPribevioUoWService _uowService;
        private IEventAggregator _eventAggregator;
        private IPribevioDalFacade _dalFacade;
        private readonly IPribevioViewFactory _viewFactory;
        private IControlRelationsService _controlRelationsService;
        private IDispatcherService _dispatcherService;
        private IDocumentSummaryService _documentSummaryService;

        public CheckDocumentActivity(
            IDocument doc,
            IPribevioTalmetraService checkService,
            bool useAdvancedErrorReporting,
            IPribevioDalFacade dalFacade,
            IPribevioUoWService uowService,
            IEventAggregator eventAggregator,
            IPribevioViewFactory viewFactory,
            IApplicationSettingsService appSetiings,
            IControlRelationsService controlRelationsService,
            IDispatcherService dispatcherService,
            IDocumentSummaryService documentSummaryService)
        {
            _useAdvancedErrorReporting = useAdvancedErrorReporting;
            // Read once here, so a later change to the setting does not affect an existing
            // instance.
            CameralChecksEnabled = appSetiings.GetSetting<bool>("inf:EnableCameralChecks");

            _doc = doc;
            _checkService = checkService;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _viewFactory = viewFactory;
            _controlRelationsService = controlRelationsService;
            _dispatcherService = dispatcherService;
            _documentSummaryService = documentSummaryService;
        }

        /// <summary>
        /// Null before the first run and after any exception; false when any FLK or cameral error
        /// was found; true otherwise.
        /// </summary>
        public bool? IsDocumentValid
        {
            get; 
            private set;
        }

        public bool CameralChecksEnabled { get; }

        protected override void InnerRun(IProgressReport progress)
        {
            try
            {
                var controlCheckResult = default(IEnumerable<IControlCheckResult>);
                // The content is rewound so that the check reads from the start even if the stream
                // was read before; this requires a seekable stream.
                _doc.Content.Position = 0;
                var checkDocumentResult = default(ITalmetraResult);
                // For NDS documents every element and attribute is renamed to its local name, and
                // namespace declarations are dropped. For example, <a:Doc xmlns:a="u" a:Id="1">
                // becomes <Doc Id="1">, so the check service sees unqualified XML.
                if (_doc.Type == DocumentType.NDS)
                {
                    using (var reader = XmlReader.Create(_doc.Content))
                    {
                        var element = XElement.Load(reader);
                        foreach (var descendant in element.DescendantsAndSelf())
                        {
                            descendant.Name = descendant.Name.LocalName;
                            descendant.ReplaceAttributes(
                                from xa in descendant.Attributes()
                                where !xa.IsNamespaceDeclaration
                                select new XAttribute(xa.Name.LocalName, xa.Value));
                        }
                        // The rewritten tree is serialised to UTF-8 bytes in a memory stream,
                        // which is disposed once Check returns.
                        var stream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(element.ToString()));
                        checkDocumentResult = _checkService.Check(stream);
                        stream.Dispose();
                    }
                }
                else
                {
                    checkDocumentResult = _checkService.Check(_doc.Content);
                }
                // When cameral checks are disabled, controlCheckResult stays null, which is why
                // the error test below checks IsNotNull first.
                if (CameralChecksEnabled)
                {
                    controlCheckResult = _controlRelationsService.CheckRelationsFor(_doc);
                }
                var isFlkError = checkDocumentResult.Errors.Count != 0;
                // Any result whose status is neither Success nor NotChecked counts as a cameral
                // error; an empty result sequence yields false.
                var isCameralError = controlCheckResult.IsNotNull() && controlCheckResult.Any(r => !r.CheckStatus.IsAnyOf(ControlCheckStatus.Success, ControlCheckStatus.NotChecked));

                if (isFlkError || isCameralError)
                {
                    IsDocumentValid = false;

                    StringBuilder sb = new StringBuilder();
                    if (isFlkError)
                    {
                        sb.AppendLine($"В документе {_doc.FileName} обнаружены ошибки ФЛК");
                        if (_useAdvancedErrorReporting)
                        {
                            foreach (var error in checkDocumentResult.Errors)
                            {
                                // A line number is filled in only for errors from the XSD source,
                                // which are cast to IXsdTalmetraError; other errors print an empty
                                // number, giving "Строка . description.".
                                sb.AppendLine(
                                    "Строка {0}. {1}.".SetParams(
                                        error.TalmetraErrorSource == LANBEREL.TalmetraCore.Enums.TalmetraErrorSource.CommonByXSD
                                            ? (error as IXsdTalmetraError).LineNumber.ToString()
                                            : string.Empty,
                                        error.Description));
                            }
                        }
                    }
                    if (isCameralError)
                    {
                        // Cameral errors get only a summary line, even when advanced reporting is
                        // on; their details appear only in the results view.
                        sb.AppendLine($"В документе {_doc.FileName} обнаружены ошибки камеральных проверок");
                    }
                    // The single message carries the FLK summary and details followed by the
                    // cameral summary, in that order.
                    progress.ReportValidationError(sb.ToString());
                }
                else
                {
                    IsDocumentValid = true;
                    progress.ReportProgress($"Ошибок в документе {_doc.FileName} не обнаружено\n");
                }

                // Results are displayed for valid and invalid documents alike, after
                // IsDocumentValid has been set.
                if (_displayCheckResults)
                {
                    if (_showInRegionAction != null)
                    {
                        IPribevioDocumentCheckViewModel checksViewModel = null;
                        // The view is created and handed to the region action on the UI thread;
                        // its view model is captured there and filled with both result sets after
                        // that call returns.
                        _dispatcherService.ExecuteInUIThread(() =>
                        {
                            var checksView = _viewFactory.GetChecksView();
                            checksViewModel = checksView.ViewModel;
                            _showInRegionAction(checksView);
                        });
                        checksViewModel.SetCheckResults(checkDocumentResult, controlCheckResult);
                    }
                    else
                    {
                        // Without a region action, the document summary from the summary service
                        // is opened through the modal action instead.
                        this.GetInfoWithCheck(_doc).Open(_showModalAct, false, null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown while displaying results after validity was
                // set, is reported and resets IsDocumentValid to null.
                progress.ReportError(ex);
                IsDocumentValid = null;
            }
        }

        public void SetShowCheckResultsTo(bool yesNoValue)
        {
            _displayCheckResults = yesNoValue;
        }

        public void SetShowModalAction(Action<string> showModal)
        {
            _showModalAct = showModal;
        }

        public void SetShowInPanelAction(Action<object> showAction)
        {
            _showInRegionAction = showAction;
        }

        private Infrastructure.Interface.Entities.IDocumentInfo GetInfoWithCheck(IDocument document)
        {
            return _documentSummaryService.GetInfoAbout(document);
        }

        /// <summary>
        /// Opens the modal document view first and then publishes the open event with IsNeedCheck
        /// set to true.
        /// </summary>
        private void OpenItemWithCheck(IDocument document, SC viewMode, IConnection connection, Action<string> openModalAction)
        {
            openModalAction(ViewNames.PribevioDocumentView);
            ConfigureOpenEvent(document, viewMode, connection, true);
        }

        private void ConfigureOpenEvent(IDocument document, SC viewMode, IConnection connection, bool isNeedCheck)
        {
            // The published payload is a new instance of the event type itself, carrying the view
            // mode, document, connection and check flag.
            _eventAggregator.GetEvent<PribevioOpenDocumentEvent>().Publish(new PribevioOpenDocumentEvent { Mode = viewMode, Document = document, Connection = connection, IsNeedCheck = isNeedCheck });
        }

        /// <summary>
        /// эта насрань для загрузки связи документа - в документе она не храниться, надо искать через запрос
        /// </summary>
        private IConnection GetConnectionFor(IDocument document)
        {
            // Runs in a new unit-of-work scope. It reloads the document with its connection
            // included and stores the reloaded instance in _doc. It then queries connections by
            // the related connection identifier as a string; First throws if the query returns
            // nothing.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
            {
                document = _dalFacade.Repositories.DocumentRepository.Reload(
                    document, _dalFacade.Includes.DocumentIncludesSet.LoadConnection);
                _doc = document;
                return _dalFacade.Repositories.ConnectionRepository.Query(new
                    PribevioConnectionQueryParam
                {
                    Identifier = document.RelatedConnectionIdentifier.ToString(),
                }).First();
            }
        }

        public void SetUserDialogRequest(Action<string> userDialog)
        {

        }
    }
}
