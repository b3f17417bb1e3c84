/*
 * Offers view, edit, remove and export commands for one reports-module document. SetDocument must
 * be called first, because the commands exist only after it runs. Opening and removing each create
 * a dialog host, show it through DialogRequest, navigate a view into the host's region and publish
 * an event for that view. The document's connection is looked up fresh each time by its
 * identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Talrefen.DAL.QueryObjects;
using LANBEREL.Talrefen.LogicLayer.Activities;
using LANBEREL.Talrefen.LogicLayer.WorkWithDocuments;
using LANBEREL.Talrefen.Module.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Talrefen.Module.Views
{
    /// <summary>
    /// Действия над одним документом РПН: просмотр, правка, удаление и экспорт.
    /// </summary>
    internal class TalrefenDocumentDetailsViewModel : WithCommandsViewModel, ITalrefenDocumentDetailsViewModel
    {
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private readonly ITalrefenActivitiesSet _activities;
        private readonly ITalrefenUoWService _uowService;
        private readonly ITalrefenDalFacade _dalFacade;
        private readonly IEventAggregator _eventAggregator;
        private readonly ITalrefenDocumentExporter _documentExporter;
        /// <summary>
        /// Set only by SetDocument; each command reads it when run, not when created.
        /// </summary>
        private IDocument _document;

        public TalrefenDocumentDetailsViewModel(
            IRegionManager regionManager,
            IHostContentFactory hostFactory,
            ITalrefenActivitiesSet activities,
            ITalrefenUoWService uowService,
            ITalrefenDalFacade dalFacade,
            IEventAggregator eventAggregator,
            ITalrefenDocumentExporter documentExporter)
        {
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            _activities = activities;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _eventAggregator = eventAggregator;
            _documentExporter = documentExporter;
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

        public void SetDocument(IDocument document)
        {
            // Calling this again replaces the document and rebuilds all four commands; raising
            // Commands lets bindings pick up the new command objects.
            _document = document;
            _commands["ViewDocumentCommand"] = new DelegateCommand(() => OpenDocument(ViewMode.View));
            _commands["EditDocumentCommand"] = new DelegateCommand(() => OpenDocument(ViewMode.Edit));
            _commands["RemoveDocumentCommand"] = new DelegateCommand(RemoveHandle);
            _commands["ExportDocumentCommand"] = new DelegateCommand(ExportDocumentHandle);
            RaisePropertyChanged(() => Commands);
        }

        private void OpenDocument(ViewMode mode)
        {
            // The steps run in this order: a new host is created and raised as a dialog, the
            // document view is navigated into the host's region, then the open event publishes the
            // connection, document and mode.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, "LANBEREL.Talrefen.Module.Views.TalrefenDocumentView");
            _eventAggregator.GetEvent<TalrefenOpenDocumentEvent>().Publish(new TalrefenOpenDocumentEventArg
            {
                Connection = GetCurrentConnection(),
                Document = _document,
                Mode = mode
            });
        }

        private void RemoveHandle()
        {
            // Nothing is removed unless the user confirms, because the whole removal runs inside
            // the OK command's action.
            ConfirmDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", () =>
            {
                // The company is resolved once here and captured, so the after-close callback
                // recalculates counters for that same company.
                var company = GetCurrentConnection().Company;
                var activity = _activities.GetRemoveDocumentsActivity(new List<IDocument> { _document }, company);
                // The activity maps to a null follow-up action, and the progress view reports
                // under the given caption and completion text.
                var actions = new Dictionary<IActivity, Action> { { activity, null } };

                var host = _hostFactory.CreateHost();
                DialogRequest.Raise(host);
                _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

                _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                    new ActivityRunReportingEventArg("Удаление документов", "Документы удалены", actions)
                    {
                        AfterProgressViewClosed = () =>
                        {
                            // This runs only after the progress view closes: the company's tree
                            // counters are recalculated, and the status-change event goes out with
                            // null.
                            _eventAggregator.GetEvent<RecalcTreeCounters>().Publish(company);
                            _eventAggregator.GetEvent<ChangeDocumentStatusEvent>().Publish(null);
                        }
                    });
            }));
        }

        private void ExportDocumentHandle()
        {
            // A null result shows no dialog; otherwise a failure shows the exporter's error text,
            // and a success shows an info message.
            var res = _documentExporter.Export(_document.Identifier);
            if (res != null)
            {
                if (!res.IsSuccess)
                {
                    ErrorDialog.Raise(res.ErrorDescription);
                }
                else
                {
                    InfoDialog.Raise("Экспорт успешно выполнен");
                }
            }
        }

        private IConnection GetCurrentConnection()
        {
            using (_uowService.GetReadonlyScope())
            {
                // First throws if no connection has the document's ConnectionIdentifier, so
                // opening and removing both require that connection to exist; the entity is
                // returned after the read-only scope is disposed.
                return _dalFacade.Repositories.ConnectionRepository
                    .Query(new TalrefenConnectionQueryParam { Identifier = _document.ConnectionIdentifier }).First();
            }
        }
    }
}
