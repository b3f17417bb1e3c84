/*
 * Lets the user act on one draft that is picked elsewhere. SetDocument hands in the draft and the
 * action that opens the checks panel, and the four commands work only while a draft is set. Edit,
 * Check and Remove build an activity from the activities set and run it at once on the calling
 * thread, showing failures in ErrorDialog. Send and Remove first ask for confirmation. Send then
 * moves to a worker thread, looks up the draft's connection, picks a signer and starts the express
 * send, whose questions come back through ShowConfirm. The connection is found by the identifier
 * of the draft's route inside a read-only unit of work scope.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Infrastructure.Interface;
    using LANBEREL.Infrastructure.Interface.Events;
    using LANBEREL.Infrastructure.Interface.Services;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Repository.Constants;
    using LANBEREL.Repository.ProgressReport;
    using LANBEREL.Tax.DAL;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.QueryObjects;
    using LANBEREL.Tax.DAL.Services;
    using LANBEREL.Tax.LogicLayer.Activities;
    using LANBEREL.Tax.LogicLayer.Entities;
    using LANBEREL.Tax.LogicLayer.Services;
    using LANBEREL.Tax.Module.Activities;
    using LANBEREL.Utility.Interactions;
    using LANBEREL.Utility.MVVM;
    using LANBEREL.Utility.WPF;

    /// <summary>
    /// Details of a draft: it can be opened for editing, checked (the results go to the checks
    /// view), sent or removed.
    /// </summary>
    internal class TaxDirtyDetailsViewModel : WithCommandsViewModel, ITaxDirtyDetailsViewModel
    {
        private readonly ITaxActivitiesSet _activitiesSet;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private readonly IDocumentInfoFactory _documentInfoFactory;
        private readonly ICheckNeedRereleaseCertificate _checkNeedRereleaseCertificate;
        private readonly IDispatcherService _dispatcherService;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// The draft being acted on. It is null until SetDocument and again after Remove, and every
        /// command's can-execute check requires it.
        /// </summary>
        private IDocument _document;
        /// <summary>
        /// Handed to the check activity so that its results open in the checks panel; it is set
        /// together with the draft.
        /// </summary>
        private Action<object> _navigateChecksViewAction;

        public TaxDirtyDetailsViewModel(ITaxActivitiesSet activitiesSet, ITaxUoWService uowService, ITaxDalFacade dalFacade,
            IDocumentInfoFactory documentInfoFactory, ICheckNeedRereleaseCertificate checkNeedRereleaseCertificate, IDispatcherService dispatcherService,
            IHostContentFactory hostFactory, IRegionManager regionManager, IEventAggregator eventAggregator)
        {
            _activitiesSet = activitiesSet;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _documentInfoFactory = documentInfoFactory;
            _checkNeedRereleaseCertificate = checkNeedRereleaseCertificate;
            _dispatcherService = dispatcherService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            // Each dialog request is created once here, and the private setters keep these
            // instances for the view model's lifetime.
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmSendDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            ConfirmYesNoDialog = new UserDialogRequest();

            // Edit and Check run their activity directly; Send and Remove only raise a
            // confirmation, and its OK command runs the real action.
            _commands["Edit"] = new DelegateCommand(Edit, () => _document != null);
            _commands["Check"] = new DelegateCommand(Check, () => _document != null);
            // _document is read when OK runs, not when Send is pressed, so the draft that is set
            // at that moment is the one sent.
            _commands["Send"] = new DelegateCommand(
                () => ConfirmSendDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", () => Send(_document))),
                () => _document != null);
            _commands["Remove"] = new DelegateCommand(
                () => ConfirmDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", Remove)),
                () => _document != null);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public UserDialogRequest ConfirmSendDialog { get; private set; }
        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest ConfirmDialog { get; private set; }
        public UserDialogRequest ConfirmYesNoDialog { get; private set; }

        public IDocument Document
        {
            get { return _document; }
            private set
            {
                _document = value;
                RaisePropertyChanged(() => Document);
            }
        }

        /// <summary>
        /// Stores the panel action first, then sets Document, which raises the change notification
        /// for the view.
        /// </summary>
        public void SetDocument(IDocument document, Action<object> navigateChecksViewAction)
        {
            _navigateChecksViewAction = navigateChecksViewAction;
            Document = document;
        }

        private void Edit()
        {
            // The view activity is built for the current draft and goes through Run, so a failure
            // to open it ends in ErrorDialog.
            Run(() =>
            {
                var viewActivity = _activitiesSet.GetDocumentViewActivity(_document);
                viewActivity.SetOpenModalAction(false);
                return viewActivity;
            });
        }

        private void Check()
        {
            Run(() =>
            {
                var checkActivity = _activitiesSet.GetDocumentCheckActivity(_document);
                // Results are asked to be shown. Only a CheckDocumentActivity also gets the panel
                // action; other activity types run without it.
                checkActivity.SetShowCheckResultsTo(true);
                (checkActivity as CheckDocumentActivity)?.SetShowInPanelAction(_navigateChecksViewAction);
                return checkActivity;
            });
        }

        /// <summary>
        /// Sends the draft as the drafts list does: signed by the signer chosen for it, through the
        /// express send, shown in the progress view. It runs on a worker thread, since choosing the
        /// signer and the send's questions wait for the user.
        /// </summary>
        private void Send(IDocument document)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // The connection comes from the draft's route, and the signer is chosen for
                    // this draft and connection.
                    var connection = GetConnection(document);
                    var signer = _documentInfoFactory.GetSignerFor(document, connection);
                    // A missing signer, or a certificate that CanSign rejects, stops the send; the
                    // user is shown the connection's company for re-release of the certificate
                    // instead.
                    if (signer == null || !_checkNeedRereleaseCertificate.CanSign(signer.Certificate))
                    {
                        _checkNeedRereleaseCertificate.ShowCompaniesForRereleaseCert(new List<string> { connection.Company.TitleWithComment });
                        return;
                    }

                    // One draft is sent with its signer. ShowConfirm is passed so the activity can
                    // ask questions while this worker thread waits for the answer.
                    var activity = _activitiesSet.GetExpressSendActivity(connection, new List<IDocumentWithSign> { new DocumentWithSign(document, signer) }, ShowConfirm);
                    // Creating the host, raising the dialog and navigating its region to the
                    // progress report view are UI work, so they go through the dispatcher.
                    _dispatcherService.ExecuteInUIThread(() =>
                    {
                        var host = _hostFactory.CreateHost();
                        DialogRequest.Raise(host);
                        _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
                    });
                    // Publishing the activity with a null follow-up action hands it to the
                    // subscribers of ActivityRunReportingEvent; the two strings are the report's
                    // caption and success text.
                    _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Отправка документов", "Отправка документов прошла успешно",
                        new Dictionary<IActivity, Action> { { activity, null } }));
                }
                catch (Exception ex)
                {
                    // Errors on the worker thread reach the dialog through the dispatcher, because
                    // the dialog belongs to the UI.
                    _dispatcherService.ExecuteInUIThread(() => ErrorDialog.Raise(ex.Message));
                }
            }, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Asks the send's question and waits on the worker thread for the answer; only OK agrees.
        /// </summary>
        private bool ShowConfirm(string text)
        {
            // The answer is written before the waiter is set, so after WaitOne it holds OK's
            // result. Cancel and Close only release the wait, which gives false.
            var answer = false;
            var waiter = new AutoResetEvent(false);
            _dispatcherService.ExecuteInUIThread(() => ConfirmYesNoDialog.Raise(text,
                CommandInfo.GetInfo("utility:OKCommand", () => { answer = true; waiter.Set(); }),
                CommandInfo.GetInfo("utility:CancelCommand", () => waiter.Set()),
                CommandInfo.GetInfo("utility:CloseCommand", () => waiter.Set())));
            // Blocks the calling thread until one of the three commands runs.
            waiter.WaitOne();
            return answer;
        }

        private void Remove()
        {
            // The connection is looked up for the draft, and true is passed through as the remove
            // activity's last argument.
            Run(() => _activitiesSet.GetRemoveDocumentsActivity(_document, GetConnection(_document), true));
            // Document is cleared after Run returns, so the can-execute checks of all four
            // commands then report false.
            Document = null;
        }

        /// <summary>
        /// Builds and runs the activity synchronously with a ProgressReportBackground. An exception
        /// from building or from running is caught, and its message is shown in ErrorDialog.
        /// </summary>
        private void Run(Func<LANBEREL.Repository.Activities.IActivity> getActivity)
        {
            try
            {
                getActivity().Run(new ProgressReportBackground());
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        private IConnection GetConnection(IDocument document)
        {
            // The read-only scope is disposed on return. FirstOrDefault runs the query inside the
            // scope and gives null when no connection matches the route identifier.
            using (_uowService.GetReadonlyScope())
            {
                return _dalFacade.Repositories.ConnectionRepository
                    .Query(new ConnectionQueryParam { RouteIdentifier = document.RelatedRoute.Identifier.ToString() })
                    .FirstOrDefault();
            }
        }
    }
}
