/*
 * Offers the commands for one document and carries them out. SetDocument stores the document and
 * rebuilds the command table. View and edit open a hosted dialog, navigate it to the document view
 * and publish CalviNiaOpenDocumentEvent with the document's connection and the chosen mode.
 * Removal asks for confirmation, then publishes an activity run shown in a progress view and
 * refreshes counters afterwards. Export first shows an information dialog. The connection is
 * re-read by identifier each time it is needed rather than kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.DocumentExport;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.CalviNia.DAL;
using LANBEREL.CalviNia.DAL.Enums;
using LANBEREL.CalviNia.DAL.QueryObjects;
using LANBEREL.CalviNia.LogicLayer.Activities;
using LANBEREL.CalviNia.LogicLayer.WorkWithDocuments;
using LANBEREL.CalviNia.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.CalviNia.DAL.Entities;

namespace LANBEREL.CalviNia.Module.Views
{
    internal class CalviNiaDocumentDetailsViewModel : WithCommandsViewModel, ICalviNiaDocumentDetailsViewModel
    {
        #region Constructor

        public CalviNiaDocumentDetailsViewModel(IRegionManager regionManager
            ,IHostContentFactory hostFactory
            ,ICalviNiaActivitiesSet activities
            ,ICalviNiaUoWService uowService
            ,ICalviNiaDalFacade dalFacade
            ,IEventAggregator eventAggregator
            ,ICalviNiaDocumentExporter documentExporter)
        {
            this._regionManager = regionManager;
            this._hostFactory = hostFactory;
            this._activities = activities;
            this._dalFacade = dalFacade;
            this._uowService = uowService;
            this._eventAggregator = eventAggregator;
            this._documentExporter = documentExporter;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmSendDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
        }

        #endregion

        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private ICalviNiaActivitiesSet _activities;
        private ICalviNiaUoWService _uowService;
        private ICalviNiaDalFacade _dalFacade;
        private IEventAggregator _eventAggregator;
        private ICalviNiaDocumentExporter _documentExporter;
        /// <summary>
        /// Null until SetDocument is called; every command handler reads it, so commands must not
        /// run before then.
        /// </summary>
        private IDocument _document;

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ConfirmSendDialog { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public UserDialogRequest ConfirmDialog { get; private set; }

        public void SetDocument(IDocument document)
        {
            this._document = document;
            ConfigureCommands(document);
        }

        #region Commands

        /// <summary>
        /// Entries are written into the existing table by key. The remove entry is written only for
        /// documents whose state is Created.
        /// </summary>
        private void ConfigureCommands(IDocument document)
        {
            _commands["ViewDocumentCommand"] = new DelegateCommand(() => OpenDocument(false, ViewMode.View));
            _commands["EditDocumentCommand"] = new DelegateCommand(() => OpenDocument(false, ViewMode.Edit));
            if (document.State == DocumentState.Created)
            {
                _commands["RemoveDocumentCommand"] = new DelegateCommand(RemoveHandler);
            }
            _commands["ExportDocumentCommand"] = new DelegateCommand(ExportDocumentHandle);
            RaisePropertyChanged(() => Commands);
        }

        private void RemoveHandler()
        {
            // The OK command reads this._document when it runs, so it removes whatever document is
            // current at confirmation time.
            ConfirmDialog.Raise(CommandInfo.GetInfo("utility:OKCommand",()=>RemoveCompleteHandler(this._document)));
        }

        private void RemoveCompleteHandler(IDocument document)
        {
            // The remove activity gets a one-element list holding just this document, with the
            // company taken from the document's connection.
            var activity = _activities.GetRemoveDocumentsActivity(new List<IDocument> { document }, GetCurrentConnection().Company);

            var actions = new Dictionary<IActivity, Action>();
            // A null action means nothing extra is attached to this activity's run.
            actions.Add(activity, null);

            // The host is raised as a dialog before navigation so its region exists when the
            // progress view is requested.
            var progressContent = _hostFactory.CreateHost();
            DialogRequest.Raise(progressContent);
            _regionManager.RequestNavigate(progressContent.RegionName, CommonViewNames.ProgressReportView);

            var arg = new ActivityRunReportingEventArg("Удаление документов", "Документы удалены", actions)
            {
                AfterProgressViewClosed = () => Update()
            };
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(arg);

        }

        /// <summary>
        /// Открытие документа true - отображается с итогами проверки
        /// </summary>
        /// <param name="isShowCheckResults"></param>
        private void OpenDocument(bool isShowCheckResults, ViewMode mode)
        {
            // Same host-then-navigate order as removal, so the document view has a region to load
            // into.
            var content = _hostFactory.CreateHost();
            DialogRequest.Raise(content);
            _regionManager.RequestNavigate(content.RegionName, "LANBEREL.CalviNia.Module.Views.CalviNiaDocumentView");
            _eventAggregator.GetEvent<CalviNiaOpenDocumentEvent>()
                .Publish(new CalviNiaOpenDocumentEventArg()
                {
                    Connection = GetCurrentConnection(),
                    Document = _document,
                    Mode = mode,
                    IsShowCheckResults = isShowCheckResults,
                });
        }

        private void ExportDocumentHandle()
        {
            // Export runs from the dialog's close command, so it starts only after the user
            // dismisses the message.
            InfoDialog.Raise("Отправка формы возможна в Центр занятости по электронной почте. Адрес отправки отчета вы можете узнать на сайте Центра занятости населения вашего региона", CommandInfo.GetInfo("utility:CloseCommand", () =>
            {
                _documentExporter.Export(_document.Identifier);
            }));
        }

        #endregion

        /// <summary>
        /// First throws InvalidOperationException when no connection has the document's
        /// ConnectionIdentifier. The query is evaluated by First before the read-only scope is
        /// disposed.
        /// </summary>
        private IConnection GetCurrentConnection()
        {
            using (_uowService.GetReadonlyScope())
            {
                return _dalFacade.Repositories.ConnectionRepository
                    .Query(new CalviNiaConnectionQueryParam() {Identifier = _document.ConnectionIdentifier}).First();
            }
        }

        private void Update()
        {
            // Counters are recalculated for the connection's company, and the status-change event
            // is published with a null payload.
            _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(GetCurrentConnection().Company);
            _eventAggregator.GetEvent<ChangeDocumentStatusEvent>().Publish(null);
        }
    }
}
