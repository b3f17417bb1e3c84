/*
 * Drives the command set for one document chosen in the list. SetDocument stores the document and
 * the check-panel action, then builds the commands that the view binds through Commands. Open,
 * remove and check each raise a host dialog through DialogRequest, navigate the host's region to a
 * view and publish an event that carries the work; removal first waits for confirmation through
 * ConfirmDialog. The document's connection is read from the repository on every use, and after an
 * activity's progress view closes, the tree counters and document statuses are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.DAL.QueryObjects;
using LANBEREL.Fsrar.LogicLayer.Activities;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments;
using LANBEREL.Fsrar.Module.Events;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsrar.Module.Views
{
    /// <summary>
    /// Actions for a single document in the list: open, edit, check, delete and export.
    /// </summary>
    internal class FsrarDocumentDetailsViewModel : WithCommandsViewModel, IFsrarDocumentDetailsViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private readonly IFsrarActivitiesSet _activities;
        private readonly IFsrarUoWService _uowService;
        private readonly IFsrarDalFacade _dalFacade;
        private readonly IEventAggregator _eventAggregator;
        private readonly IFsrarDocumentExporter _documentExporter;
        private IDocument _document;
        /// <summary>
        /// May be null; CheckHandler then does not pass it on to the check activity.
        /// </summary>
        private Action<object> _navigateChecksViewAction;

        public FsrarDocumentDetailsViewModel(IRegionManager regionManager
            , IHostContentFactory hostFactory
            , IFsrarActivitiesSet activities
            , IFsrarUoWService uowService
            , IFsrarDalFacade dalFacade
            , IEventAggregator eventAggregator
            , IFsrarDocumentExporter documentExporter)
        {
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _activities = activities;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _documentExporter = documentExporter;

            // The dialog requests are created only here and have private setters, so the view
            // binds the same objects for the model's whole life.
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmSendDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public UserDialogRequest ConfirmSendDialog { get; private set; }
        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest ConfirmDialog { get; private set; }

        /// <summary>
        /// Must be called before any command runs; the action shows the check results in a panel.
        /// </summary>
        public void SetDocument(IDocument document, Action<object> navigateChecksViewAction)
        {
            _document = document;
            _navigateChecksViewAction = navigateChecksViewAction;
            ConfigureCommands(document);
        }

        /// <summary>
        /// Only a draft can be removed.
        /// </summary>
        private void ConfigureCommands(IDocument document)
        {
            // Each call writes the commands into _commands by key, so they follow the newest
            // document; the lambdas read the _document field when they run, not the argument.
            _commands["ViewDocumentCommand"] = new DelegateCommand(() => OpenDocument(ViewMode.View));
            _commands["EditDocumentCommand"] = new DelegateCommand(() => OpenDocument(ViewMode.Edit));
            if (document.State == DocumentState.Created)
            {
                _commands["RemoveDocumentCommand"] = new DelegateCommand(RemoveHandler);
            }
            _commands["CheckDocumentCommand"] = new DelegateCommand(CheckHandler);
            _commands["ExportDocumentCommand"] = new DelegateCommand(() => _documentExporter.Export(_document.Identifier));
            // Without this notice, bound buttons would keep the command set from before this call.
            RaisePropertyChanged(() => Commands);
        }

        private void RemoveHandler()
        {
            // The removal activity is built only when the OK command runs, so the connection
            // lookup and the activity both happen after the user confirms.
            ConfirmDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", () => RunActivity(
                _activities.GetRemoveDocumentsActivity(new List<IDocument> { _document }, GetCurrentConnection().Company),
                "Удаление документов", "Документы удалены")));
        }

        /// <summary>
        /// Checks the document; when the check can show its results in a panel, they go to the
        /// panel given in SetDocument.
        /// </summary>
        private void CheckHandler()
        {
            IDocumentCheckActivity checkActivity = _activities.GetCheckDocumentActivity(_document);
            // The activity is configured fully before RunActivity publishes it: the flag is set
            // first, and the panel action is passed only when the activity supports embedded
            // display and SetDocument gave an action.
            checkActivity.SetShowCheckResultsTo(true);
            var embedded = checkActivity as IDocumentCheckDisplayEmbeddedActivity;
            if (embedded != null && _navigateChecksViewAction != null)
            {
                embedded.SetShowInPanelAction(_navigateChecksViewAction);
            }
            RunActivity(checkActivity, "Проверка документов", "Проверка документов завершена!");
        }

        /// <summary>
        /// Runs the activity in a progress dialog; counters and the list refresh after it closes.
        /// </summary>
        private void RunActivity(IActivity activity, string caption, string completeText)
        {
            // A one-entry map: the activity with no action of its own, since the follow-up work is
            // the AfterProgressViewClosed callback.
            var actions = new Dictionary<IActivity, Action> { { activity, null } };
            // The host must exist before navigation, because RequestNavigate targets its
            // RegionName; the event then hands the activity and both texts to its subscriber.
            var progressContent = _hostFactory.CreateHost();
            DialogRequest.Raise(progressContent);
            _regionManager.RequestNavigate(progressContent.RegionName, CommonViewNames.ProgressReportView);
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg(caption, completeText, actions)
            {
                AfterProgressViewClosed = Update
            });
        }

        /// <summary>
        /// Same host-then-navigate sequence as RunActivity, but the region gets the document view
        /// and the event carries the connection, the document and the chosen mode, view or edit.
        /// </summary>
        private void OpenDocument(ViewMode mode)
        {
            var content = _hostFactory.CreateHost();
            DialogRequest.Raise(content);
            _regionManager.RequestNavigate(content.RegionName, "LANBEREL.Fsrar.Module.Views.FsrarDocumentView");
            _eventAggregator.GetEvent<FsrarOpenDocumentEvent>()
                .Publish(new FsrarOpenDocumentEventArg
                {
                    Connection = GetCurrentConnection(),
                    Document = _document,
                    Mode = mode
                });
        }

        /// <summary>
        /// Runs the query inside a read-only scope that closes on return; First throws
        /// InvalidOperationException when no connection has the document's connection identifier.
        /// Nothing is cached, so each command reads the connection again.
        /// </summary>
        private IConnection GetCurrentConnection()
        {
            using (_uowService.GetReadonlyScope())
            {
                return _dalFacade.Repositories.ConnectionRepository
                    .Query(new FsrarConnectionQueryParam { Identifier = _document.ConnectionIdentifier }).First();
            }
        }

        /// <summary>
        /// Called after the progress view closes: counters are recalculated for the document's
        /// company, and the status event is published with a null payload.
        /// </summary>
        private void Update()
        {
            _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(GetCurrentConnection().Company);
            _eventAggregator.GetEvent<ChangeDocumentStatusEvent>().Publish(null);
        }
    }
}
