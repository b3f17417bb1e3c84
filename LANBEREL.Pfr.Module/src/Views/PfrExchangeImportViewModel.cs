/*
 * Runs the PFR exchange import dialog. The user picks exchange files, and an import-file activity
 * parses them. Each parsed document is matched by registration number to an available company
 * connection and added to Documents. Saving builds one import-exchange activity per main document,
 * adding related confirmation or cancellation documents and the attachments as control protocols.
 * All activities, with their follow-up actions, go to the shared progress view through the event
 * aggregator. Each dialog opens by raising DialogRequest with a fresh host and then navigating
 * that host's region, and CanCloseDialog becomes true when the dialog may close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using System.Windows.Forms;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Pfr.Repository.Helpers;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.Module.Views
{
    public class PfrExchangeImportViewModel : WithCommandsViewModel, IPfrExchangeImportViewModel
    {

        protected IHostContentFactory _hostFactory;
        protected IRegionManager _regionManager;
        protected IEventAggregator _eventAggregator;
        protected IPfrDalFacade _dalFacade;
        protected IPfrUoWService _uowService;
        protected IErrorsHandlerService _errorsHandlerService;
        protected IPfrActivitiesSet _pfrActivities;
        private readonly IDocumentInfoFactory _docInfoFactory;
        private IPfrFormInfoRepository _formRepository;

        /// <summary>
        /// Backing field for CanCloseDialog; it is only written through the property, so every
        /// change raises PropertyChanged.
        /// </summary>
        protected bool _canClose;
        /// <summary>
        /// Backing field for Documents; it is replaced as a whole rather than changed in place, so
        /// the bound view is notified of each change.
        /// </summary>
        protected IEnumerable<IDocumentImportAdapter> _documents;

        public PfrExchangeImportViewModel(IHostContentFactory hostContentFactory,
                                          IRegionManager regionManager,
                                          IEventAggregator eventAggregator,
                                          IPfrDalFacade dalFacade,
                                          IPfrUoWService uowService,
                                          IErrorsHandlerService errorsHandlerService,
                                          IPfrActivitiesSet pfrActivities,
                                          IDocumentInfoFactory docInfoFactory,
                                          IPfrFormInfoRepository formRepository)
        {
            _hostFactory = hostContentFactory;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _errorsHandlerService = errorsHandlerService;
            _pfrActivities = pfrActivities;
            _docInfoFactory = docInfoFactory;
            _formRepository = formRepository;
            // Starting with an empty list means the Where, Union and Except calls on Documents
            // never see null.
            Documents = new List<IDocumentImportAdapter>();
            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorRequest = new UserDialogRequest();

            // Commands are registered last, after every service field is set, because their
            // handlers use those services.
            ConfigureCommands();
        }

        /// <summary>
        /// Set to true by the close command and after the save progress view closes; the view
        /// reacts to the change notification.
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

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ErrorRequest { get; private set; }

        /// <summary>
        /// Коллекция документов для отображения
        /// </summary>
        public IEnumerable<IDocumentImportAdapter> Documents
        {
            get { return _documents; }
            private set
            {
                _documents = value;
                RaisePropertyChanged(() => Documents);
            }
        }

        /// <summary>
        /// Returning true lets Prism reuse an existing instance for any navigation request to this
        /// view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// False tells Prism to remove the view from its region when it is deactivated rather than
        /// keep it.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        private void ConfigureCommands()
        {
            _commands["CloseCommand"] = new DelegateCommand(CloseWindowCommandHandler);
            _commands["OpenDialogCommand"] = new DelegateCommand(DoImportFile);
            _commands["RemoveDocumentCommand"] = new DelegateCommand<IDocumentImportAdapter>(RemoveDocument);
            _commands["SaveExchangeCommand"] = new DelegateCommand(SaveExchange);
            // Only this command has a can-execute predicate, so attachments are disabled for the
            // document types that CanShowAttachments rejects.
            _commands["ShowAttachmentsCommand"] = new AutoCanExecuteCommandWrapper(
                new DelegateCommand<IDocumentImportAdapter>(ShowAttachmentsCommandHandler, CanShowAttachments));
        }

        /// <summary>
        /// Returns false for SZV-TD outbound, SIoZP, SIoVMR and SIoRUN documents and true for every
        /// other type.
        /// </summary>
        private bool CanShowAttachments(IDocumentImportAdapter document)
        {
            return document.Document.PFRDocumentType != PFRDocumentType.ExchangeOutSZV_TD &&
                   document.Document.PFRDocumentType != PFRDocumentType.SIoZP &&
                   document.Document.PFRDocumentType != PFRDocumentType.SIoVMR &&
                   document.Document.PFRDocumentType != PFRDocumentType.SIoRUN;
        }

        private void ShowAttachmentsCommandHandler(IDocumentImportAdapter document)
        {
            // The host is raised as a dialog first, and then its region is navigated to the
            // attachments list. The event passes that list the document's attachments in edit
            // mode, together with its connection.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);

            _regionManager.RequestNavigate(host.RegionName,
                ViewNames.PfrExchangeAttachmentsListView);
            _eventAggregator.GetEvent<ShowDocumentAttachmentsEvent>().Publish(
                new ShowDocumentAttachmentsEventArg(
                    document.Attachments, ViewMode.Edit, document.Connection));
        }

        /// <summary>
        /// Сохраняет файлы обмена.
        /// </summary>
        private void SaveExchange()
        {
            // Pairs each import activity with the action the progress reporter gets for it after
            // the run.
            var activityDescription = new Dictionary<IActivity, Action>();

            // Confirmation and cancellation documents and the VHOD payment report are not imported
            // on their own here; they ride along with the main documents below.
            foreach (var docAdapter in Documents.Where(
                r => r.Document.PFRDocumentType != PFRDocumentType.PodtverzhdenieVKorzine &&
                     r.Document.PFRDocumentType != PFRDocumentType.PodtverzhdenieOPriemeSvedenij &&
                     r.Document.PFRDocumentType != PFRDocumentType.ZaprosNaOtmenuSvedenijOZastrahovannyh   &&
                     r.Document.PFRDocumentType != PFRDocumentType.SvedenijaOVyplate_NachalnajaPodacha_VHOD))
            {
                // Local copy of the loop variable for the lambdas below.
                var da = docAdapter;
                // Every attachment is turned into a document info of type ProtokolKontrolja, so
                // attachments are imported as control protocols.
                IEnumerable<IDocumentInfo> copies =
                    da.Attachments.Select(a => _docInfoFactory.CreateDocumentInfo(a, PFRDocumentType.ProtokolKontrolja));

                var importedDocInfo = new List<IDocumentInfo>() {da.Document};

                // Initial or repeat insured-person reports also take every confirmation document
                // in the list, so one imported file set holds the report with its confirmations.
                if (da.Document.PFRDocumentType == PFRDocumentType.SvedenijaOZastrahovannyh_NachalnajaPodacha ||
                    da.Document.PFRDocumentType == PFRDocumentType.SvedenijaOZastrahovannyh_PovtornajaPodacha)
                {
                    importedDocInfo.AddRange(
                        Documents.Where(
                            t =>
                                t.Document.PFRDocumentType ==
                                PFRDocumentType.PodtverzhdenieOPriemeSvedenij
                                ||
                                t.Document.PFRDocumentType ==
                                PFRDocumentType.PodtverzhdenieVKorzine)
                            .Select(y => y.Document));
                }

                // The targeted initial payment report takes every cancellation request and VHOD
                // payment report in the list. If the list has two CELEVOE reports, each gets the
                // same extra documents.
                if (da.Document.PFRDocumentType == PFRDocumentType.SvedenijaOVyplate_NachalnajaPodacha_CELEVOE)
                {
                    importedDocInfo.AddRange(
                        Documents.Where(
                            t =>
                                t.Document.PFRDocumentType ==
                                PFRDocumentType.ZaprosNaOtmenuSvedenijOZastrahovannyh
                                ||
                                t.Document.PFRDocumentType ==
                                PFRDocumentType.SvedenijaOVyplate_NachalnajaPodacha_VHOD)
                            .Select(y => y.Document));
                }
                // Union drops duplicate document infos between the main set and the protocol
                // copies. The callback is invoked with a check result and shows it in a new dialog
                // on the UI thread.
                var importActivity = _pfrActivities.GetImportExchangeActivity(docAdapter.Connection,
                    importedDocInfo
                        .Union(copies),
                    checkResult => UIThreadDispatcher.Instance.Invoke(
                            () =>
                            {
                                var host = _hostFactory.CreateHost();
                                DialogRequest.Raise(host);
                                _regionManager.RequestNavigate(host.RegionName, ViewNames.PfrCheckView);
                                // The check result is published after navigation to the check view
                                // has been requested.
                                _eventAggregator.GetEvent<ShowCheckResultEvent>().Publish(new ShowCheckResultEvent { Result = checkResult });
                            }));

                activityDescription.Add(importActivity, () =>
                {
                    // Looks up the form info for this document type; hasForm is true only when
                    // that entry exists and has a form resource.
                    var fi = _formRepository.GetAll().FirstOrDefault(e => e.DocumentType == docAdapter.Document.PFRDocumentType);
                    bool hasForm = fi.IsNotNull() && fi.FormResource.IsNotNull();

                    // A success event is published only when the activity produced a
                    // DocumentExchange. The displayed name is the friendly name of the first
                    // transaction's main document type.
                    if (importActivity.DocumentExchange != null)
                        //отправка сообщения об импорте документа   
                        _eventAggregator.GetEvent<DocumentImportSuccessEvent>().Publish(new DocumentImportSuccessEvent
                        {
                            ImportedDocInfo =
                                new DocumentImportInfo
                                {
                                    CompanyName = docAdapter.Connection.Company.TitleWithComment,
                                    ImportActivity = importActivity,
                                    ImportDescription = string.Empty,
                                    ImportedDocName =
                                        importActivity.DocumentExchange.Transactions.First().MainDocument.DocumentType
                                            .FriendlyName(),
                                    IsImportSuccess = true,
                                    Module = ModuleType.Pfr,
                                    IsDocumentHasTheForm = hasForm
                                }
                        });
                });
            }

            // One progress dialog reports all queued activities together, under the
            // import-exchange title and success text.
            var progressView = _hostFactory.CreateHost();
            DialogRequest.Raise(progressView);
            _regionManager.RequestNavigate(progressView.RegionName, CommonViewNames.ProgressReportView);
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                new ActivityRunReportingEventArg(Resources.Pfr.Text.ImportExchangeTitle,
                    Resources.Pfr.Text.ImportExchangeSuccess, activityDescription)
                {
                    AfterProgressViewClosed = () =>
                    {
                        UIThreadDispatcher.Instance.Invoke(
                            _errorsHandlerService.CreateAction<PfrExchangeImportViewModel>(this, "SaveExchange", "Thread Invoke", () => { CanCloseDialog = true; }));
                    }
                });
        }

        private void DoImportFile()
        {
            // Multiselect lets several exchange files be imported in one pass.
            var ofd = new OpenFileDialog {Multiselect = true};
            var filter = new List<string>();

            var templateAll = PFRFileName.BuildNameTemplateByAny();
            var templateSZV = BaseSZV_FileName.BuildNameTemplateByAny();
            var templateSZV_kt = SZV_TD_FileName.BuildNameTemplateByAny();
            var templateRV3 = RV3_FileName.BuildNameTemplateByAny();
            var templateODV1 = ODV1_FileName.BuildNameTemplateByAny();
            var templateSioZP = SioZP_FileName.BuildNameTemplateByAny();
            var templateSIoVMR = SIoVMR_FileName.BuildNameTemplateByAny();
            var templateSIoRUN = SIoRUN_FileName.BuildNameTemplateByAny();

            // The first filter entry joins all eight name templates with semicolons, so every PFR
            // file type is visible at once. Each later entry holds a single template.
            filter.Add(String.Format("Файлы ПФР|{0};{1};{2};{3};{4};{5};{6};{7}",
                templateAll, templateSZV, templateRV3, templateODV1, templateSZV_kt, templateSioZP, templateSIoVMR, templateSIoRUN));
            filter.Add(String.Format("Файлы сведений ПФР|{0}", templateAll));
            filter.Add(String.Format("Файлы СЗВ(М,СТАЖ,КОРР,ИСХ)|{0}", templateSZV));
            filter.Add(String.Format("Файлы РВ-3|{0}", templateRV3));
            filter.Add(String.Format("Файлы ОДВ-1|{0}", templateODV1));
            filter.Add(String.Format("Файлы СЗВ-ТД|{0}", templateSZV_kt));
            filter.Add(String.Format("Файлы СиоЗп|{0}", templateSioZP));
            filter.Add(String.Format("Файлы СИоВМР|{0}", templateSIoVMR));
            filter.Add(String.Format("Файлы СИоРУН|{0}", templateSIoRUN));
            // The entries are joined with '|' into the WinForms label|pattern pair format, for
            // example "Файлы РВ-3|<template>|Файлы ОДВ-1|<template>".
            ofd.Filter = String.Join("|", filter.ToArray());

            
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                var activityDescription = new Dictionary<IActivity, Action>();
                // A single activity parses all selected files, and the action paired with it turns
                // the parsed documents into list entries.
                var importActivity = _pfrActivities.GetImportFileActivity(ofd.FileNames);
                activityDescription.Add(importActivity, () =>
                {
                    try
                    {
                        if (importActivity.ImportedDocuments.Any())
                        {
                            // Every lookup for the batch happens inside one unit-of-work scope,
                            // which is disposed when the loop ends or throws.
                            using (_uowService.GetScope())
                            {
                                foreach (var document in importActivity.ImportedDocuments)
                                {
                                    //Определение типа содержимого файла по типу документа
                                    var currentDocumentType = document.PFRDocumentType.ConvertToDocumentType();
                                    // The content type comes from the document type converted from
                                    // its PFR type and from the original file name.
                                    document.ContentType = DocumentTypeClass.GetDocumentTypeContent(currentDocumentType, document.OriginalFileName);


                                    // Without a registration number no company can be matched, so
                                    // the whole batch stops here.
                                    if (String.IsNullOrEmpty(document.RegNumber))
                                    {
                                        throw new Exception(String.Format("У документа {0} не определен рег. номер",
                                            document.OriginalFileName));
                                    }
                                    // Only connections marked available are considered, and the
                                    // first match for the registration number is used.
                                    var connection =
                                        _dalFacade.Repositories.ConnectionRepository.Query(
                                            new PfrConnectionQueryParam
                                            {
                                                RegNumber = document.RegNumber,
                                                IsAvailable = true
                                            }).FirstOrDefault();
                                    if (connection == null)
                                    {
                                        throw new Exception(String.Format("Не найдена компания по рег. номеру {0}",
                                            document.RegNumber));
                                    }
                                    // Reassigning Documents, instead of adding to it, raises
                                    // PropertyChanged for each imported document.
                                    Documents = Documents.Union(new DocumentImportAdapter(document, connection));
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any failure ends the loop. Documents already added stay in the list, and
                        // the message is shown to the user on the UI thread.
                        UIThreadDispatcher.Instance.Invoke(() => ErrorRequest.Raise(ex.Message));
                    }
                });

                // The progress dialog for the file import is opened the same way as the save
                // dialog, under the import-file title and success text. It has no after-close
                // action, so CanCloseDialog stays as it is.
                var canCloseView = _hostFactory.CreateHost();
                DialogRequest.Raise(canCloseView);
                _regionManager.RequestNavigate(canCloseView.RegionName, CommonViewNames.ProgressReportView);
                _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                    new ActivityRunReportingEventArg(Resources.Pfr.Text.ImportFileTitle,
                        Resources.Pfr.Text.ImportFileSuccess, activityDescription));
            }
        }

        private void CloseWindowCommandHandler()
        {
            // Closing only flips the flag; the view, through the property change, handles the
            // actual close.
            CanCloseDialog = true;
        }

        private void RemoveDocument(IDocumentImportAdapter x)
        {
            // Reassigning the filtered sequence makes the setter raise PropertyChanged so the
            // removed document disappears from the view.
            Documents = Documents.Except(x);
        }
    }
}
