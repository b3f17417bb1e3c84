/*
 * Holds the draft document shown in a details panel and runs activities on it: viewing or editing,
 * checking, and sending after confirmation. SetDocument replaces both the current document and the
 * callback that shows check results in a panel. All four commands have a CanExecute that is false
 * while the document is null. Send reads the draft again with everything it needs, picks the send
 * activity by document type and, on success, clears the current document.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Details of a draft document, with viewing, editing, checking and sending it.
    /// </summary>
    public class FsgsDirtyDetailsViewModel : WithCommandsViewModel, IFsgsDirtyDetailsViewModel
    {
        private readonly IFsgsActivitiesSet _activitiesSet;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private IDocument _document;
        /// <summary>
        /// This callback is supplied with each document and handed to the check activity, so check
        /// results appear in whichever panel the caller chose.
        /// </summary>
        private Action<object> _navigateChecksViewAction;

        public FsgsDirtyDetailsViewModel(IFsgsActivitiesSet activitiesSet, IRegionManager regionManager, IHostContentFactory hostFactory,
            IFsgsDalFacade dalFacade, IFsgsUoWService uowService)
        {
            _activitiesSet = activitiesSet;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _dalFacade = dalFacade;
            _uowService = uowService;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmSendDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            // View and Edit share Open and differ only in the read-only flag they pass to the
            // activity.
            _commands["View"] = new DelegateCommand(() => Open(true), () => _document != null);
            _commands["Edit"] = new DelegateCommand(() => Open(false), () => _document != null);
            _commands["Check"] = new DelegateCommand(Check, () => _document != null);
            // Send does not run directly; the OK command of the confirmation dialog carries it.
            _commands["Send"] = new DelegateCommand(
                () => ConfirmSendDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", Send)),
                () => _document != null);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public UserDialogRequest ConfirmSendDialog { get; private set; }
        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest ConfirmDialog { get; private set; }

        public IDocument Document
        {
            get { return _document; }
        }

        public void SetDocument(IDocument document, Action<object> navigateChecksViewAction)
        {
            _document = document;
            _navigateChecksViewAction = navigateChecksViewAction;
            RaisePropertyChanged(() => Document);
        }

        private void Open(bool isView)
        {
            var activity = _activitiesSet.GetViewActivity(_document);
            // The activity is given a modal-open callback. The callback creates a host, raises the
            // dialog with it, and navigates the host's region to the view name the activity
            // supplies.
            activity.SetOpenModalAction(viewName =>
            {
                var host = _hostFactory.CreateHost();
                DialogRequest.Raise(host);
                _regionManager.RequestNavigate(host.RegionName, viewName);
            });
            // This second overload passes the flag that separates view-only opening from editable
            // opening.
            activity.SetOpenModalAction(isView);
            activity.Run(new ProgressReportBackground());
        }

        private void Check()
        {
            var activity = _activitiesSet.GetCheckActivity(_document);
            // Results are requested for display. When the set returns an embedded-check activity,
            // it also receives the panel callback.
            activity.SetShowCheckResultsTo(true);
            (activity as IDocumentCheckDisplayEmbeddedActivity)?.SetShowInPanelAction(_navigateChecksViewAction);
            activity.Run(new ProgressReportBackground());
            // The result is compared with false and with true in turn, so a result that is neither
            // raises no dialog.
            if (activity.IsDocumentValid == false)
                ErrorDialog.Raise("Документ содержит ошибки.");
            else if (activity.IsDocumentValid == true)
                InfoDialog.Raise("Ошибок не найдено.");
        }

        /// <summary>
        /// Sends the draft, reloaded with what the send needs, to its connection by the activity
        /// of its type; a sent draft leaves the details.
        /// </summary>
        private void Send()
        {
            IDocument document;
            IConnection connection;
            // The reload and the connection lookup run in a read-only scope; the send activity
            // runs after that scope has closed.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
            {
                var includes = _dalFacade.Includes.DocumentIncludesSet;
                // The chained includes load content, signatures, attachments and connection
                // together in the reloaded document that the send activities receive.
                document = _dalFacade.Repositories.DocumentRepository.Reload(_document,
                    includes.LoadContent.With(includes.LoadSignatures).With(includes.LoadAttachments).With(includes.LoadConnection));
                // FirstOrDefault leaves connection null when no connection has the stored
                // identifier, and the activity receives that value as it is.
                connection = _dalFacade.Repositories.ConnectionRepository.Query(new FsgsConnectionQueryParam
                {
                    ConnectionIdentifiers = new[] { document.RelatedConnectionIdentifier }
                }).FirstOrDefault();
            }
            IDocumentSendActivity activity;
            switch (document.Type)
            {
                case DocumentType.Report:
                    activity = _activitiesSet.GetExpressStatisticalSendActivity(document, connection);
                    break;
                case DocumentType.AccountantReport:
                    activity = _activitiesSet.GetExpressAccountantReportSendActivity(document, connection);
                    break;
                case DocumentType.Letter:
                    // A letter's theme is the first line of its content, read as Windows-1251. The
                    // position is reset before and after the read, so the send activity reads the
                    // content from the start.
                    document.Content.Position = 0;
                    var theme = new StreamReader(document.Content, Encodings.Windows1251).ReadLine();
                    document.Content.Position = 0;
                    activity = _activitiesSet.GetExpressLetterSendActivity(document, theme, connection);
                    break;
                default:
                    // For any other type, nothing is sent and the details keep the document.
                    ErrorDialog.Raise("Отправка документа этого типа не поддерживается.");
                    return;
            }
            activity.Run(new ProgressReportBackground());
            if (!activity.IsDocumentSendCorrect)
            {
                ErrorDialog.Raise("Документ не отправлен.");
                return;
            }
            InfoDialog.Raise("Документ отправлен.");
            // Clearing the document makes every command's CanExecute false and keeps the same
            // check-results callback for the next document.
            SetDocument(null, _navigateChecksViewAction);
        }
    }
}
