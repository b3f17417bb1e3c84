/*
 * Builds the body of the comment dialog in one of two modes, chosen once in the constructor from
 * the module environment. If a history record is present, the dialog only shows that record's
 * details. Otherwise it takes new text, and Confirm writes that text as a user note into the
 * history of the document found under DetailedExchange. After saving, Confirm closes the dialog
 * and publishes a change event for that document. Cancel only closes the dialog.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Tax.DAL;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.Enums;
    using LANBEREL.Tax.DAL.Services;
    using LANBEREL.Tax.LogicLayer.Services;
    using LANBEREL.Tax.Module.Constants;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF.Commands;

    /// <summary>
    /// Dialog body for adding a comment to a document, or for showing an existing comment when a
    /// history record is passed in the module environment.
    /// </summary>
    public class ExchangeCommentViewModel : WithCommandsViewModel, IExchangeCommentViewModel
    {
        private readonly ITaxModuleEnvironment _moduleEnvironment;
        private readonly ITaxDalFacade _dalFacade;
        private readonly ITaxUoWService _uowService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IDocumentInfoFactory _docInfoFactory;
        private bool _canClose;
        private string _commentText;
        /// <summary>
        /// Starts true, so the dialog is in new mode unless the constructor finds a history record.
        /// </summary>
        private bool _isNewMode = true;

        public ExchangeCommentViewModel(ITaxModuleEnvironment moduleEnvironment, ITaxDalFacade dalFacade, ITaxUoWService uowService,
            IEventAggregator eventAggregator, IDocumentInfoFactory docInfoFactory)
        {
            _moduleEnvironment = moduleEnvironment;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _docInfoFactory = docInfoFactory;

            _commands["Cancel"] = new DelegateCommand(() => CanCloseDialog = true);
            // Confirm can run only in new mode with non-empty text, so it stays unavailable when
            // showing an existing record, whatever the text.
            _commands["Confirm"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleConfirm, () => IsNewMode && !CommentText.IsNullEmpty()));

            // The as cast gives null both for a missing parameter and for one of another type, and
            // either case leaves new mode on.
            var historyRecord = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.HistoryRecordToView) as IHistoryRecord;
            if (historyRecord != null)
            {
                IsNewMode = false;
                CommentText = historyRecord.Details;
            }
        }

        public bool IsNewMode
        {
            get { return _isNewMode; }
            private set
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

        public bool CanCloseDialog
        {
            get { return _canClose; }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// The comment is stored as a user note in the history of the document, which is reloaded
        /// inside the scope first.
        /// </summary>
        private void HandleConfirm()
        {
            // The direct cast throws if the parameter holds another type.
            var document = (IDocument)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.DetailedExchange);
            using (var scope = _uowService.GetScope())
            {
                var includes = _dalFacade.Includes.DocumentIncludes;
                // The document is reloaded with its history and route inside this scope, so the
                // note is added to the history loaded here rather than to the environment's copy.
                document = _dalFacade.Repositories.DocumentRepository.Reload(document, includes.IncludeHistory.With(includes.IncludeRoute));
                // The note is stamped with local time from DateTime.Now.
                document.AddHistoryRecord(DocumentHistoryAction.UserNote, DateTime.Now, CommentText);
                _dalFacade.Repositories.DocumentRepository.Save(document);
                // If Save or Commit throws, the lines below do not run: the dialog stays open and
                // no event is published.
                scope.Commit();
            }

            CanCloseDialog = true;
            // The published info is built from the reloaded document, which already holds the new
            // note.
            _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(new DocumentChangedEventArg(_docInfoFactory.GetInfoAbout(document)));
        }
    }
}
