/*
 * View model for a dialog that sets a document's accept state by hand to Accepted, Rejected or
 * Concepted, with a required comment, or that shows an earlier such change. Construction registers
 * the Cancel and Confirm commands, then reads the document and an optional history record from the
 * module environment. A history record fills the fields from that record and turns IsNewMode off.
 * Confirm reloads the document and, in one unit-of-work scope, appends a history entry, sets the
 * new state, saves, and may delete a pending attachment request. After commit it logs the user
 * action, updates reporting counters, flags the dialog to close and publishes refresh events.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Enums;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Tax.FormInfrastructure.Forms;

namespace LANBEREL.Tax.Module.Views
{
    public sealed class ChangeExchangeStatusViewModel : WithCommandsViewModel, IChangeExchangeStatusViewModel
    {
        #region fields

        /// <summary>
        /// Backing field for CanCloseDialog; Cancel and a finished Confirm set it to true, and
        /// nothing in this class sets it back to false.
        /// </summary>
        private bool _canClose;
        /// <summary>
        /// Null until a status is picked or loaded from a history record; while null, Confirm
        /// cannot execute.
        /// </summary>
        private DocumentAcceptState? _changedStatus;
        private string _commentText;
        private bool _isNewMode;
        private bool _canChangeToSpecification;

        private readonly ITaxModuleEnvironment _moduleEnvironment;
        private readonly ITaxDalFacade _taxDal;
        private readonly ITaxUoWService _taxUowService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFormSchemasFacade _formsFacade;
        private readonly ITaxReportingStatisticRepository _reportingStatistic;
        private readonly ITransportLayerFacade _transportFacade;

        private readonly IDocumentInfoFactory _docInfoFactory;
        private readonly IUserHistoryService _userHistoryService;
        #endregion

        #region ctor

        /// <summary>
        /// Commands are registered before SetupViewModel runs, so they already exist when
        /// SetupViewModel first assigns the bound properties.
        /// </summary>
        public ChangeExchangeStatusViewModel(ITaxModuleEnvironment moduleEnv,
                                             ITaxDalFacade taxDal,
                                             ITaxUoWService taxUowService,
                                             IEventAggregator eventAggregator,
                                             IFormSchemasFacade formsFacade,
                                             ITaxReportingStatisticRepository reportingStatistic,
                                             ITransportLayerFacade transportFacade,
                                             IDocumentInfoFactory docInfoFactory,
                                             IUserHistoryService userHistoryService)
        {
            _moduleEnvironment = moduleEnv;
            _taxDal = taxDal;
            _taxUowService = taxUowService;
            _eventAggregator = eventAggregator;
            _formsFacade = formsFacade;
            _reportingStatistic = reportingStatistic;
            _transportFacade = transportFacade;
            _docInfoFactory = docInfoFactory;
            _userHistoryService = userHistoryService;

            // Set directly through the field, so no change notification is raised; SetupViewModel
            // later switches it off through the property when a history record is supplied.
            _isNewMode = true;

            ConfigureCommands();
            SetupViewModel();
        }

        #endregion

        #region properties

        public bool IsNewMode
        {
            get { return _isNewMode; }
            set
            {
                _isNewMode = value;
                RaisePropertyChanged(() => IsNewMode);
            }
        }

        public string CommentText
        {
            get { return _commentText; }
            set
            {
                _commentText = value;
                RaisePropertyChanged(() => CommentText);
            }
        }

        public DocumentAcceptState? ChangedStatus
        {
            get { return _changedStatus; }
            set
            {
                _changedStatus = value;
                RaisePropertyChanged(() => ChangedStatus);
            }
        }

        /// <summary>
        /// The setter is private, so only Cancel and Confirm can ask the view to close the dialog.
        /// </summary>
        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public bool CanChangeToSpecification
        {
            get { return _canChangeToSpecification; }
            set
            {
                _canChangeToSpecification = value;
                RaisePropertyChanged(() => CanChangeToSpecification);
            }
        }
        #endregion

        /// <summary>
        /// The history record is read with an "as" cast and may be absent, but the document is read
        /// with a direct cast and is dereferenced straight away, so the DetailedExchange parameter
        /// must hold an IDocument. CanChangeToSpecification is worked out before the history check,
        /// so it is set in both modes. For example, a document whose ContentType is AttachRequest
        /// gives false whatever the transport facade returns.
        /// </summary>
        private void SetupViewModel()
        {
            var historyRecord = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.HistoryRecordToView) as IHistoryRecord;
            var document = (IDocument)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.DetailedExchange);

            var canProvideSpecification = !_transportFacade.IsDocumentSendInProvisionOfCertainDocuments(document);
            var currentDocNotInfoRequestOrXmlQuery = !document.IsInfoRequest && !document.IsXmlQuery;
            var currentDocNotAttachmentRequest = (document.ContentType != DocumentContentType.AttachRequest);
            CanChangeToSpecification = currentDocNotAttachmentRequest && currentDocNotInfoRequestOrXmlQuery && canProvideSpecification;

            // Without a history record the dialog stays in new mode, with ChangedStatus and
            // CommentText left null, so Confirm stays disabled until the user fills both.
            if (historyRecord.IsNull())
                return;

            IsNewMode = false;

            CommentText = historyRecord.Details;
            // A history action other than the three mapped ones leaves ChangedStatus null.
            ChangedStatus = HistoryActionToAcceptState(historyRecord.Action);
        }

        #region commands realization

        private void ConfigureCommands()
        {
            Commands["Cancel"] = new DelegateCommand(HandleCancel, () => true);
            Commands["Confirm"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(
            HandleConfirm,
            CanHandleConfirm));
        }

        #region Cancel

        private void HandleCancel()
        {
            CanCloseDialog = true;
        }

        #endregion

        #region Confirm

        private bool CanHandleConfirm()
        {
            // Confirm needs both a chosen status and a comment that IsNullEmpty does not reject; a
            // status alone is not enough.
            return ChangedStatus.HasValue && !CommentText.IsNullEmpty();
        }

        private void HandleConfirm()
        {
            // ChangedStatus.Value relies on CanHandleConfirm having required HasValue. A state
            // outside the three mapped ones returns here, before anything is loaded or written.
            var changeAction = AcceptStateToHistoryAction(ChangedStatus.Value);
            if (!changeAction.HasValue)
                return;

            var document = (IDocument)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.DetailedExchange);

            IConnection connection = null;
            DocumentAcceptState lastAcceptState;
            IDocumentInfo docInfo;

            using (var scope = _taxUowService.GetScope())
            {
                var includes = _taxDal.Includes.DocumentIncludes;
                var docIncludes = includes.IncludeContent.With(includes.IncludeRoute)
                    .With(includes.IncludeHistory).With(includes.IncludeTax);

                // The environment's document instance is replaced by a fresh copy loaded with its
                // content, route, history and tax. RelatedRoute and AddHistoryRecord below depend
                // on these includes.
                document = _taxDal.Repositories.DocumentRepository.Reload(document, docIncludes);

                var connRepo = _taxDal.Repositories.ConnectionRepository;
                var connQuery = new ConnectionQueryParam
                {
                    IsAvailable = true,
                    RouteIdentifier = document.RelatedRoute.Identifier.ToString()
                };
                // First() throws when no available connection matches the route; scope.Commit is
                // then never reached, so none of the document changes made in this scope are
                // committed. The connection is kept outside the scope so that its Company can feed
                // the counter update.
                connection = connRepo.Query(connQuery).First();

                // The history entry is stamped with local time, DateTime.Now, and carries the
                // user's comment as its text.
                document.AddHistoryRecord(changeAction.Value, DateTime.Now, CommentText);

                // The previous state is captured before it is overwritten, because
                // UpdateCounterOnAcceptStateChanged needs both the old state and the document
                // holding the new one.
                lastAcceptState = document.AcceptState;
                document.AcceptState = ChangedStatus.Value;

                _taxDal.Repositories.DocumentRepository.Save(document);

                // Only on acceptance, the first waiting, non-attachment Request4Attach document
                // related to this one is deleted; any further matches are left alone.
                if(document.AcceptState == DocumentAcceptState.Accepted)
                {
                    var docReq4ApprequeryParam = new TaxDocumentQueryParam
                    {
                        RelatedForDocument = document,
                        IsWaiting = true,
                        DocumentContentTypes = new[] { DocumentContentType.Request4Attach },
                        IsAttachment = false
                    };

                    var attachReq =
                        _taxDal.Repositories.DocumentRepository.Query(docReq4ApprequeryParam)
                               .FirstOrDefault();

                    if (attachReq.IsNotNull())
                        _taxDal.Repositories.DocumentRepository.Delete(attachReq);
                }                

                // Commit happens only after the save and the optional delete; an exception earlier
                // in the block skips it.
                scope.Commit();
            }

            // User history, reporting counters, closing and event publishing all run after the
            // scope has been committed, so they reflect stored data.
            _userHistoryService.WriteHistory(UserActionType.ManualChangeState, string.Format("Id={0},FileName={1}",
                                                                                         document.Identifier,
                                                                                         document.OriginalName));

            _reportingStatistic.UpdateCounterOnAcceptStateChanged(connection.Company, document, lastAcceptState);

            // The dialog is flagged to close before the change events are published.
            CanCloseDialog = true;

            // The info is built from the reloaded, saved document, so subscribers see the new
            // accept state.
            docInfo = _docInfoFactory.GetInfoAbout(document);
            // notifying about the changes, so the observer could refresh the list        
            _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(new DocumentChangedEventArg(docInfo));
            // The counter-recalculation event is published with a null argument.
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
        }

        #endregion

        #endregion

        /// <summary>
        /// Maps an accept state to the history action recorded for it. This is the reverse of
        /// HistoryActionToAcceptState for the same three pairs, and any other state gives null,
        /// which makes HandleConfirm stop.
        /// </summary>
        private static DocumentHistoryAction? AcceptStateToHistoryAction(DocumentAcceptState acceptState)
        {
            switch (acceptState)
            {
                case DocumentAcceptState.Accepted:
                    return DocumentHistoryAction.MarkedAccepted;

                case DocumentAcceptState.Rejected:
                    return DocumentHistoryAction.MarkedRejected;

                case DocumentAcceptState.Concepted:
                    return DocumentHistoryAction.ActionWithConcept;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps a stored history action back to the accept state shown in view mode; any other
        /// action gives null.
        /// </summary>
        private static DocumentAcceptState? HistoryActionToAcceptState(DocumentHistoryAction action)
        {
            switch (action)
            {
                case DocumentHistoryAction.MarkedAccepted:
                    return DocumentAcceptState.Accepted;

                case DocumentHistoryAction.MarkedRejected:
                    return DocumentAcceptState.Rejected;

                case DocumentHistoryAction.ActionWithConcept:
                    return DocumentAcceptState.Concepted;

                default:
                    return null;
            }
        }
    }
}
