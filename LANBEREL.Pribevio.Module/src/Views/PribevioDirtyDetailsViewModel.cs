/*
 * Shows one draft chosen elsewhere and offers to open it for editing or viewing, or to send it.
 * SetDocument stores the draft and refreshes the commands, which stay disabled until a draft is
 * set. Opening creates a dialog host, navigates its region to the document view and publishes the
 * draft, the mode and its connection. Sending asks for confirmation first and then runs the send
 * activity. In both paths the connection is looked up by the draft's related connection identifier
 * inside a fresh unit-of-work scope.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Details of the draft chosen in the reporting list; the draft can be opened for viewing or editing, or sent.
    /// </summary>
    internal class PribevioDirtyDetailsViewModel : WithCommandsViewModel, IPribevioDirtyDetailsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioActivitiesSet _activitiesSet;
        private IDocument _document;
        private Action<object> _navigateChecksViewAction;

        public PribevioDirtyDetailsViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IHostContentFactory hostFactory,
            IPribevioUoWService uowService, IPribevioDalFacade dalFacade, IPribevioActivitiesSet activitiesSet)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _activitiesSet = activitiesSet;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmSendDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            // Every command checks _document, so before SetDocument all three are disabled.
            _commands["EditDocumentCommand"] = new DelegateCommand(() => OpenDocument(ViewMode.Edit), () => _document != null);
            _commands["ViewDocumentCommand"] = new DelegateCommand(() => OpenDocument(ViewMode.View), () => _document != null);
            _commands["SendDocumentCommand"] = new DelegateCommand(
                () => ConfirmSendDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", Send)), () => _document != null);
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
            // Raising Commands makes the view re-read the commands and their can-execute checks
            // for the new draft.
            RaisePropertyChanged(() => Commands);
        }

        private void Send()
        {
            try
            {
                // The activity runs with a background progress report. Any exception, including
                // one from the connection lookup, ends in the error dialog with its message.
                _activitiesSet.GetSendActivity(_document, GetConnection()).Run(new ProgressReportBackground());
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        private IConnection GetConnection()
        {
            using (_uowService.GetScope())
            {
                // FirstOrDefault yields null when no connection has this identifier; the
                // identifier is compared in its string form.
                return _dalFacade.Repositories.ConnectionRepository
                    .Query(new PribevioConnectionQueryParam { Identifier = _document.RelatedConnectionIdentifier.ToString() })
                    .FirstOrDefault();
            }
        }

        private void OpenDocument(ViewMode mode)
        {
            // The connection is fetched before the host is created, so a failing lookup throws
            // before any dialog appears.
            var connection = GetConnection();
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.PribevioDocumentView);
            // Published last: the host is shown and its region is asked for the document view
            // first, so the draft, mode and connection go out after that view was requested.
            _eventAggregator.GetEvent<PribevioOpenDocumentEvent>().Publish(new PribevioOpenDocumentEvent
            {
                Document = _document,
                Mode = mode,
                Connection = connection
            });
        }
    }
}
