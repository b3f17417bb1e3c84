/*
 * Backs a dialog for the documents that accompany a main SZV-M document. Initialize supplies the
 * list, and the main document is kept in that list but hidden from the visible list. The
 * constructor reads the current work mode from the shared module environment to decide between
 * editing and read-only viewing, then builds the commands and dialog requests. Opening or adding a
 * document puts parameters into that environment and then navigates a newly raised dialog host to
 * the include-document view, which hands documents back through AddDocument. Saving rewinds every
 * content stream, runs the sync routine if there is one, closes the dialog and passes the full
 * list to the confirm callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer.WorkWithDocuments;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Repository.Enums;
using Microsoft.Practices.Prism;
using LANBEREL.FormInfrastructure;
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine;
using LANBEREL.WpfFormEngine.Events;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.Pfr.LogicLayer.Extensions;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Initialize must be called before any command that touches the document list, because the
    /// list stays null until then.
    /// </summary>
    internal class PfrAddDocumentViewModel : UIFreezeIndicatorViewModel, IPfrAddDocumentViewModel
    {
        /// <summary>
        /// Holds the full working list, main document included; the caller's sequence is copied
        /// into it by Initialize.
        /// </summary>
        private List<IDocument> _documents;
        private bool _canClose;
        private Action<IEnumerable<IDocument>> _confirm;
        private IHostContentFactory _hostFactory;
        private IPfrModuleEnvironment _moduleEnvironment;
        private IPfrFormInfoRepository _formRepository;
        private IRegionManager _regionManager;
        private IDocument _selectedDocument;
        /// <summary>
        /// Fixed once in SetupViewModel and false only when the incoming work mode is Show.
        /// </summary>
        private bool _isEditableMode;
        private IDocumentsSyncFacade _syncFacade;
        /// <summary>
        /// Keeps its default value unless Initialize finds a main document;
        /// CommonOpenAndAddConfiguration uses it to pick the reporting form.
        /// </summary>
        private PFRDocumentType _mainDocumentType;
        /// <summary>
        /// Kept in a field so OnCloseDialogWithOKChoice can unsubscribe from the same instance it
        /// subscribed to.
        /// </summary>
        private IWorkerSelectionViewModel _workerDicViewModel;
        private ICompany _company;

        public PfrAddDocumentViewModel(IHostContentFactory hostFactory, IPfrModuleEnvironment moduleEnvironment,
            IPfrFormInfoRepository formRepository, IRegionManager regionManager, IDocumentsSyncFacade syncFacade,
            IUIFreezeIndicator freezeIndeicator, LANBEREL.Utility.WPF.IDispatcherService dispatcherService)
            : base(freezeIndeicator, dispatcherService)
        {
            _hostFactory = hostFactory;
            _moduleEnvironment = moduleEnvironment;
            _formRepository = formRepository;
            _regionManager = regionManager;
            _syncFacade = syncFacade;
            // SetupViewModel reads CurrentDocumentWorkMode and then removes it, so that parameter
            // must already be in the environment when this view model is built.
            SetupViewModel();
        }

        public void Initialize(IEnumerable<IDocument> documents, Action<IEnumerable<IDocument>> confirmAction, ICompany company)
        {
            // ToList copies the input, so later adds and removes do not change the caller's
            // sequence; a null argument makes ToList throw.
            _documents = documents.ToList();
            RaisePropertyChanged(() => DocumentsList);
            // Takes the first document of either main type; if there is none, _mainDocumentType
            // keeps whatever value it already had.
            var mainDocument =
                _documents.Where(
                    d =>
                        d.DocumentType == PFRDocumentType.CorrectiveSZVMMain ||
                        d.DocumentType == PFRDocumentType.SZVMMain).FirstOrDefault();
            if (mainDocument != null)
            {
                _mainDocumentType = mainDocument.DocumentType;
            }
            _confirm = confirmAction;
            _company = company;
        }

        /// <summary>
        /// The filter is a lazy iterator that runs again on each enumeration, so a property-change
        /// notification after each change is enough to refresh bindings.
        /// </summary>
        public IEnumerable<IDocument> DocumentsList
        {
            get
            {
                if (_documents == null)
                {
                    yield break;
                }
                foreach (var document in from d in _documents
                                         where d.DocumentType != PFRDocumentType.CorrectiveSZVMMain &&
                                         !(d.DocumentType == PFRDocumentType.SZVMMain)
                                         select d)
                {
                    yield return document;
                }
            }
        }

        public IDocument SelectedDocument
        {
            get { return _selectedDocument; }
            set
            {
                _selectedDocument = value;
                RaisePropertyChanged(() => SelectedDocument);
            }
        }

        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public UserDialogRequest ConfirmDeleteDialog { get; private set; }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public CanCloseUserDialogRequestt WorkerDialogRequest { get; private set; }

        public UserDialogRequest InputDialog { get; private set; }

        /// <summary>
        /// Setting this to true tells the view to close; nothing here sets it back to false.
        /// </summary>
        public bool CanCloseDialog
        {
            get
            {
                return _canClose;
            }
            private set
            {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        /// <summary>
        /// Only close and open are registered in read-only mode. The editing commands exist only
        /// when _isEditableMode is true, and their can-execute checks re-read a flag that does not
        /// change after setup.
        /// </summary>
        private void ConfigurateCommands()
        {
            _commands.Clear();
            _commands["CloseWithoutSaveCommand"] = new DelegateCommand(CloseHandler);
            _commands["OpenCommand"] = new DelegateCommand(OpenSelectedDocument);
            if (_isEditableMode)
            {
                _commands["SaveCommand"] =
                    new DelegateCommand(SaveHandler, () => _isEditableMode);
                _commands["AddDocumentsCommand"] =
                    new DelegateCommand(() => { OpenDocumentHandler(ViewMode.AddNew); }, () => _isEditableMode);
                _commands["FromDictionaryDocumentsAddCommand"] =
                    new DelegateCommand(AddWithDictionaryHandler, () => _isEditableMode);
                _commands["DeleteCommand"] =
                    new DelegateCommand<IDocument>(RemoveHandler, (d) => _isEditableMode);
            }
        }

        private void CloseHandler()
        {
            CanCloseDialog = true;
        }

        private void SaveHandler()
        {
            // Rewinds each stream so the sync routine reads from the start; every document must
            // have non-null Content.
            foreach (var doc in _documents)
            {
                doc.Content.Position = 0;
            }
            // A null routine means there is nothing to sync, and saving goes straight to closing.
            var syncRoutine = _syncFacade.GetSyncFor(_documents);
            if (syncRoutine != null)
            {
                try
                {
                    var environment = _syncFacade.CreateEnvironment();
                    syncRoutine.Run(environment);
                }
                catch (Exception ex)
                {
                    // On failure the dialog stays open and the confirm callback is not called.
                    ErrorDialog.Raise(ex.Message);
                    return;
                }
            }
            CanCloseDialog = true;
            _confirm(_documents);
        }

        private void AddWithDictionaryHandler()
        {
            // Dictionary mode needs at least one visible document. For example, a list holding
            // only the main document gives an empty DocumentsList, so the mode is AddNew.
            ViewMode dictioryMode = DocumentsList != null
                                    &&
                                    DocumentsList.Count() > 0
                                        ? ViewMode.AddWithDictionary
                                        : ViewMode.AddNew;
            // Without a selected document the mode also falls back to AddNew.
            if (dictioryMode == ViewMode.AddWithDictionary && _selectedDocument != null)
            {
                _moduleEnvironment.AddParameter(ModuleEnvironmentParams.IncludeOpenDocument, _selectedDocument);
            }
            else
            {
                dictioryMode = ViewMode.AddNew;
            }
            // The new pack number is the highest existing one plus one, so a maximum of 3 gives 4;
            // when MaxPackNumber returns no value, no parameter is set.
            var lastPackNumber = _documents.MaxPackNumber();
            if (lastPackNumber.HasValue)
            {
                _moduleEnvironment.AddParameter(ModuleEnvironmentParams.IncludeDocumentPackNumber, lastPackNumber.Value + 1);
            }
            CommonOpenAndAddConfiguration(dictioryMode);
            // The worker-selection view and its view model come as a pair, and the view is added
            // to the host region below.
            var wsvIfno = WorkerSelectionViewFactory.GetWorkerSelectionView();
            _workerDicViewModel = wsvIfno.ViewModel;
            _workerDicViewModel.ConfigureViewModel(_company.InnString, true);
            var content = _hostFactory.CreateHost();
            // The host is raised first, then the OK handler is attached, then the view is placed
            // into the host's region. The include form opens only after the user confirms a worker
            // choice.
            WorkerDialogRequest.Raise(content);
            _workerDicViewModel.OnCloseDialogWithOKChoice += OnCloseDialogWithOKChoice;
            _regionManager.AddToRegion(content.RegionName, wsvIfno);
        }

        /// <summary>
        /// Saves the chosen workers and detaches itself so that a later dictionary add does not
        /// fire twice, then opens the include form.
        /// </summary>
        void OnCloseDialogWithOKChoice(object sender, CloseWorkerDialogEventArgs e)
        {
            IList<IShortWorkerInfo> selectedWorkers = e.SelectedWorkers;
            _moduleEnvironment.AddParameter(ModuleEnvironmentParams.SelectedWorkers, selectedWorkers);
            _workerDicViewModel.OnCloseDialogWithOKChoice -= OnCloseDialogWithOKChoice;
            Action openFormAction = GetOpenFormAction();
            openFormAction();
        }

        /// <summary>
        /// Edit and Show pass the selected document and open the form at once. AddNew first asks
        /// for the insured person's name and opens the form only when the user confirms. Exceptions
        /// from configuration, such as a missing reporting form, are shown in the error dialog.
        /// </summary>
        private void OpenDocumentHandler(ViewMode viewMode)
        {
            try
            {
                Action openFormAction;
                CommonOpenAndAddConfiguration(viewMode);
                openFormAction = GetOpenFormAction();                
                if (viewMode != ViewMode.AddNew)
                {
                    _moduleEnvironment.AddParameter(ModuleEnvironmentParams.IncludeOpenDocument, _selectedDocument);
                    openFormAction();
                }
                else
                {
                    // Gives the new document the next pack number in the same way as
                    // AddWithDictionaryHandler.
                    var lastPackNumber = _documents.MaxPackNumber();
                    if (lastPackNumber.HasValue)
                    {
                        _moduleEnvironment.AddParameter(ModuleEnvironmentParams.IncludeDocumentPackNumber,
                                                        lastPackNumber.Value + 1);
                    }
                    // The four slots map by index to surname, first name, patronymic and SNILS, as
                    // the initializer below shows.
                    InputDialog.Raise(new string[4],
                                      CommandInfo.GetInfo<string[]>("utility:OKCommand",
                                                                    (insurantInfo) =>
                                                                    {
                                                                        _moduleEnvironment.AddParameter(ModuleEnvironmentParams.Section6InsurantName,
                                                                            new LANBEREL.Repository.FioWithSnilsEntity()
                                                                            {
                                                                                Фамилия = insurantInfo[0],
                                                                                Имя = insurantInfo[1],
                                                                                Отчество = insurantInfo[2],
                                                                                СНИЛС = insurantInfo[3]
                                                                            });
                                                                        openFormAction();
                                                                    },
                                                                    (string[] insurantInfo) => {
                                                                        // Every field except index 2, the patronymic, is
                                                                        // required. For example, {"A","B",null,"1"} passes
                                                                        // and {"A","","C","1"} fails.
                                                                        if (insurantInfo == null)
                                                                        {
                                                                            return false;
                                                                        }
                                                                        for (int i = 0; i < insurantInfo.Length; i++)
                                                                        {
                                                                            if (i != 2 && string.IsNullOrEmpty(insurantInfo[i]))
                                                                            {
                                                                                return false;
                                                                            }
                                                                        }
                                                                        return true;
                                                                    }));
                }
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        /// <summary>
        /// The returned action is deferred, and each call creates a fresh host before navigating,
        /// so it can run after the input or worker dialogs close.
        /// </summary>
        private Action GetOpenFormAction()
        {
            return () =>
            {
                var content = _hostFactory.CreateHost();
                DialogRequest.Raise(content);
                _regionManager.RequestNavigate(content.RegionName, Constants.ViewNames.PfrIncludeDocumentView);
            };
        }

        private void CommonOpenAndAddConfiguration(ViewMode viewMode)
        {            
            // CorrectiveSZVMMain selects Corrective; any other value, including when no main
            // document was found, selects SZVMSIndexes.
            PFRDocumentType part6Type = _mainDocumentType == PFRDocumentType.CorrectiveSZVMMain ?
                PFRDocumentType.Corrective : PFRDocumentType.SZVMSIndexes;
            // First throws if the repository has no form of that type; OpenDocumentHandler turns
            // this into an error dialog, but AddWithDictionaryHandler has no catch around it.
            var part6Form = _formRepository.GetAll().First(e => e.DocumentType == part6Type);
            _moduleEnvironment.AddParameter(Constants.ModuleEnvironmentParams.IncludeDocumentViewMode, viewMode);
            _moduleEnvironment.AddParameter(Constants.ModuleEnvironmentParams.IncludeRepoкtingForm, part6Form);
            // This is the callback the include-document view uses to return a created or edited
            // document to this list.
            _moduleEnvironment.AddParameter(Constants.ModuleEnvironmentParams.AddIncludeDocumentAction, (Action<IDocument>)AddDocument);
        }

        private void RemoveHandler(IDocument doc)
        {
            // The document is removed only after the user confirms with OK.
            ConfirmDeleteDialog.Raise(doc, CommandInfo.GetInfo<IDocument>("utility:OKCommand",
                                      (x) =>
                                            {
                                                _documents.Remove(doc);
                                                RaisePropertyChanged(() => DocumentsList);
                                            }));
        }

        private void AddDocument(IDocument doc)
        {
            // The Contains check stops an edited document that is already listed from being added
            // twice; the notification still fires so that edits show up.
            if (!_documents.Contains(doc))
            {
                _documents.Add(doc);
            }
            RaisePropertyChanged(() => DocumentsList);
        }

        private void OpenSelectedDocument()
        {
            // In editable mode an existing document opens for editing; otherwise it opens
            // read-only.
            ViewMode viewMode = _isEditableMode ? ViewMode.Edit : ViewMode.Show;
            OpenDocumentHandler(viewMode);
        }

        private void SetupViewModel()
        {
            var viewMode = (ViewMode)_moduleEnvironment.GetParameter(
                ModuleEnvironmentParams.CurrentDocumentWorkMode);
            // Any mode other than Show counts as editable.
            _isEditableMode = true;
            if (viewMode == ViewMode.Show)
            {
                _isEditableMode = false;
            }
            ConfigurateCommands();
            // The dialog requests are created after the commands, which is safe because the
            // command handlers use them only when invoked.
            DialogRequest = new CanCloseUserDialogRequestt();
            WorkerDialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ConfirmDeleteDialog = new UserDialogRequest();
            InputDialog = new UserDialogRequest();
            // Removes the work mode from the shared environment so it does not carry over to later
            // views.
            _moduleEnvironment.RemoveParameter(ModuleEnvironmentParams.CurrentDocumentWorkMode);
        }
    }
}
