/*
 * Backs a dialog that lists the sections (included forms) of a main tax document, each wrapped in
 * an adapter with commands to create, open, import and print that section's document. The
 * constructor prepares commands and dialog requests, but Initialize must be called before use: it
 * stores the main document, its form info, view mode and existing section documents, then builds
 * one adapter per entry of the form info's Includs. Creating or opening a section raises
 * DialogRequest with a new host, navigates its region to the include-document view and gives that
 * view a callback that writes the edited document back into the adapter. Import runs an activity
 * behind a progress view. Save hands every section's non-null document to the caller's callback
 * and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.FormInfrastructure;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.WpfFormEngine;
using WPFCommands=Microsoft.Practices.Prism.Commands;

using LANBEREL.Repository.Constants;
using LANBEREL.Utility;
using System.Windows.Forms;
using FileDialog = System.Windows.Forms.FileDialog;


namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Holds no document list of its own beyond the adapters: each adapter keeps its section's
    /// current document, and the adapters are the only place edits and imports land before Save.
    /// </summary>
    internal class TaxAddDocumentViewModel : WithCommandsViewModel, ITaxAddDocumentViewModel        
    {
        #region Fields

        private IDocument _mainDocument;
        private IFormInfo _mainFormInfo;
        private ViewMode _mainDocViewMode;
        /// <summary>
        /// Documents already attached to the main document; matched to sections by Knd in
        /// SetupIncludedDocuments.
        /// </summary>
        private IEnumerable<IDocument> _includedDocuments;
        /// <summary>
        /// Receives the section documents on Save; this class does not store them itself.
        /// </summary>
        private Action<IEnumerable<IDocument>> _saveCallback;
        private bool _canClose;
        private IConnection _connection;
        private ITaxRoute _route;
        /// <summary>
        /// One adapter per section, in the order of the form info's Includs; replaced as a whole by
        /// the DocumentsList setter.
        /// </summary>
        private List<IAddPartDocumentAdapter> _documentsList;
        private IHostContentFactory _hostFactory;
        private IRegionManager _regionManager;
        private IEventAggregator _eventAggregator;
        private ITaxDalFacade _dalFacade;
        private ITaxUoWService _uowService;
        protected ITaxActivitiesSet _activitiesSet;
        protected IFormControllerBuilder _controllerBuilder;
        /// <summary>
        /// Passed to the naming, import and print calls.
        /// </summary>
        protected IParamsCatalog<object> _catalog;
        private readonly IDocumentInfoFactory _docInfoFactory;
        private readonly ITaxPrintFacade _printFacade;

        #endregion

        #region ctor

        /// <summary>
        /// Dependencies are stored first, then SetupViewModel creates the commands and dialog
        /// requests so they exist before any binding or Initialize call.
        /// </summary>
        public TaxAddDocumentViewModel(
            ITaxDalFacade dalFacade,
            ITaxUoWService uowService,
            IHostContentFactory hostFactory,
            IRegionManager regionManager, 
            IEventAggregator eventAggregator,
            ITaxActivitiesSet activitiesSet,
            IFormControllerBuilder controllerBuilder,
            IDocumentInfoFactory docInfoFactory,
            ITaxPrintFacade printFacade)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            _eventAggregator = eventAggregator;

            _documentsList = new List<IAddPartDocumentAdapter>();

            _activitiesSet = activitiesSet;
            _controllerBuilder = controllerBuilder;
            _docInfoFactory = docInfoFactory;
            _printFacade = printFacade;

            SetupViewModel();
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Must run before any section command is used, because the handlers read the main
        /// document, connection, route and catalog set here; mainFormInfo.Includs and
        /// includedDocuments must not be null, or building the list throws.
        /// </summary>
        public void Initialize(IDocument mainDocument,
                               IFormInfo mainFormInfo,
                               ViewMode mainDocViewMode,
                               IEnumerable<IDocument> includedDocuments,
                               IConnection connection,
                               ITaxRoute route,
                               Action<IEnumerable<IDocument>> saveCallback,
                               IParamsCatalog<object> catalog)
        {
            _mainDocument = mainDocument;
            _mainFormInfo = mainFormInfo;
            _mainDocViewMode = mainDocViewMode;
            _includedDocuments = includedDocuments;
            _catalog = catalog;
            _saveCallback = saveCallback;
            _connection = connection;
            _route = route;

            SetupIncludedDocuments();
            RaisePropertyChanged(() => DocumentsList);
        }

        #endregion

        #region Props

        public IEnumerable<IAddPartDocumentAdapter> DocumentsList
        {
            get { return _documentsList; }
            set
            {
                // ToList copies the sequence, so later changes to the caller's collection do not
                // reach the bound list; a null value throws.
                _documentsList = value.ToList();
                RaisePropertyChanged(() => DocumentsList);
            }
        }


        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest ConfirmDeleteDialog { get; private set; }
        /// <summary>
        /// Hosts the child views (section editor, import progress): each handler raises it with a
        /// fresh host before navigating the host's region.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        /// <summary>
        /// Setting it true tells the view to close; nothing here sets it back to false.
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

        #endregion

        
        #region Inner Members

        /// <summary>
        /// Конфиг команд
        /// </summary>
        private void ConfigurateCommands()
        {
            // Closes without calling the save callback, so sections created or imported in this
            // dialog are not passed back.
            _commands["CloseWithoutSaveCommand"] = new WPFCommands.DelegateCommand(CloseHandler);

            // Save is enabled only while the main document is not in View mode.
            _commands["SaveCommand"] = new AutoCanExecuteCommandWrapper(
                new WPFCommands.DelegateCommand(SaveHandler, CanSaveChanges));
        }

        private bool CanAddDoc(IAddPartDocumentAdapter arg)
        {
            return !arg.IsExist;
        }

        private void AddHandler(IAddPartDocumentAdapter obj)
        {
            // A section with no document yet gets a new one, made and named as the section's import
            // from Excel makes and names one; it is stored only when the editor saves it.
            _controllerBuilder.RegistrateNameCreator(obj.IncludeInfo.NameCreator);
            // The section's name creator must be registered before BuildNameController, or the id
            // would come from whatever creator was registered last.
            var fileName = ImportNdsPartActivity.GetDocumentId(_controllerBuilder.BuildNameController(), obj.IncludeInfo, _catalog) + ".xml";
            OpenDocumentHandler(ViewMode.New, obj, ImportNdsPartActivity.CreateDocument(_dalFacade, obj.IncludeInfo, _mainDocument, fileName));
        }

        private void RemoveHandler(IDocument document)
        {
            RaisePropertyChanged(() => DocumentsList);
        }

        private void CloseHandler()
        {
            CanCloseDialog = true;
        }

        private bool CanSaveChanges()
        {
            return _mainDocViewMode != ViewMode.View;
        }

        private void SaveHandler()
        {
            // Sections that never received a document are skipped: with three sections and one
            // empty, the callback gets two documents.
            _saveCallback(DocumentsList.Select(x => x.Document).Where(d => d.IsNotNull()));
            CanCloseDialog = true;
        }

        private void ImportHandler(IAddPartDocumentAdapter obj)
        {
            // One file at a time, of type xml, xls or xlsx.
            OpenFileDialog dialog = new OpenFileDialog
            {
                Multiselect = false,
                Title = obj.PartsName,
                Filter = "xml,xls,xlsx|*.xml;*.xls;*.xlsx"
            };

            // If the user cancels, nothing is imported and no progress dialog opens.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                _controllerBuilder.RegistrateNameCreator(obj.IncludeInfo.NameCreator);

                // The activity stores the imported document in the adapter through the callback;
                // the name creator is registered first for the same reason as in AddHandler.
                IActivity activity = _activitiesSet.GetImportNdsPartActivity(
                    dialog.FileName, _mainDocument, obj.IncludeInfo,
                    (doc) => { obj.SetDocument(doc); },
                    _controllerBuilder.BuildNameController(),
                    _catalog);

                // запускаем активность
                var content = _hostFactory.CreateHost();
                // The host is shown first, then its region is navigated to the progress view.
                DialogRequest.Raise(content);
                _regionManager.RequestNavigate(
                    content.RegionName,
                    CommonViewNames.ProgressReportView);


                // Перевод в интерфейс
                _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                    new ActivityRunReportingEventArg(
                        "Импорт раздела", "Импорт завершен.",
                        new Dictionary<IActivity, Action>
                            {
                                { activity, () =>
                                            {
                                                RaisePropertyChanged(() => DocumentsList);
                                            } }
                            }));
            }
        }

        private void PrintHandler(IAddPartDocumentAdapter obj)
        {
            var key = _docInfoFactory.GetIncludeInfo(_mainDocument, obj.Document).Key;
            // The print template is looked up by the "ZENDATRA" prefix combined with the section key;
            // CanPrint builds the same key, so the two must stay in step.
            var pdfKey = new CompoundKey<string>("ZENDATRA", key);

            try
            {
                // Any failure while reading the content or building and opening the PDF is shown
                // in the error dialog instead of escaping the command.
                _printFacade.GetPdfAndOpen(
                    obj.Document.Content.ReadAllBytes(),
                    pdfKey, _catalog,
                    null, false, false);
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        private bool CanPrint(IAddPartDocumentAdapter obj)
        {
            // Sections without a document cannot be printed, which also keeps PrintHandler from
            // reading a null Document.
            if (obj == null || obj.Document == null)
            {
                return false;
            }

            var key = _docInfoFactory.GetIncludeInfo(_mainDocument, obj.Document).Key;
            var pdfKey = new CompoundKey<string>("ZENDATRA", key);
            return _printFacade.CanPrintPdf(pdfKey);
        }

        /// <summary>
        /// Shared by the add and open paths: the editor works on doc, and the adapter only receives
        /// a document when the editor calls back.
        /// </summary>
        private void OpenDocumentHandler(ViewMode viewMode, IAddPartDocumentAdapter adapter, IDocument doc)
        {
            try
            {
                IFormInfo includeInfo = adapter.IncludeInfo;

                var content = _hostFactory.CreateHost();
                DialogRequest.Raise(content);
                _regionManager.RequestNavigate(
                    content.RegionName,
                    ViewNames.TaxIncludeDocumentView);

                // When the editor calls back, the result replaces the adapter's document and the
                // list is refreshed.
                var eventArgs = new AddPartDocumentEventArg(doc, viewMode, _connection, _route, (a) =>
                {
                    adapter.SetDocument(a);
                    RaisePropertyChanged(() => DocumentsList);

                }, _mainDocument, includeInfo, null);

                // Single throws unless the host region has exactly one active view; like any other
                // failure here it lands in the error dialog.
                var view = (IView<ITaxIncludeDocumentViewModel>) _regionManager.Regions[content.RegionName].ActiveViews.Single();
                view.ViewModel.Configure(eventArgs);
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        private void SetupViewModel()
        {
            ConfigurateCommands();
            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ConfirmDeleteDialog = new UserDialogRequest();
        }

        private void SetupIncludedDocuments()
        {
            // View mode stays View; every other mode opens existing sections for editing, e.g. New
            // gives Open.
            var openMode = _mainDocViewMode == ViewMode.View ? ViewMode.View : ViewMode.Open;
            var lst = new List<IAddPartDocumentAdapter>();
            // Passed twice to each adapter, next to the remove and add handlers, so both are
            // unavailable in View mode.
            Func<bool> canOpen = () => _mainDocViewMode != ViewMode.View;

            foreach (var item in _mainFormInfo.Includs)
            {
                var adapter = new AddPartDocumentAdapter(
                    item,
                    RemoveHandler,
                    canOpen, 
                    AddHandler, 
                    canOpen,
                    x => OpenDocumentHandler(openMode, x, x.Document),
                    ImportHandler,
                    PrintHandler,
                    CanPrint
                    );

                // A section takes the first included document with the same Knd; later duplicates
                // are ignored and sections without a match stay empty.
                var doc = _includedDocuments.FirstOrDefault(d => d.Knd == item.KND);
                if (doc.IsNotNull())
                {
                    adapter.SetDocument(doc);
                }

                lst.Add(adapter);
            }

            // Assigning through the setter copies the list and notifies the binding.
            DocumentsList = lst;
        }

        #endregion
    }
}
