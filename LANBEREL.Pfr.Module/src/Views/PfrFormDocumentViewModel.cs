/*
 * Hosts a PFR form for editing or viewing and saves what the user entered as a document. The
 * instance waits for the first CreateExchangeEvent or ViewDocumentInExchangeEvent. That event's
 * handler passes a deferred loader to Open, which runs the loader inside a read-only scope, feeds
 * any stored XML to a renderer built by the factory and exposes the visual form. ConfigureCommands
 * then always offers Close, and offers Save and SaveAndClose except in View and Observation modes.
 * Save takes the content from the same renderer, creates a document when needed and hands it to
 * the save strategy for the connection and mode inside a read-write scope.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Factories;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Editor of a PFR form document: the form of the CreateExchangeEvent or
    /// ViewDocumentInExchangeEvent published after navigation is rendered (empty, with the main
    /// document of the given exchange, or with the document opened in an exchange), and saving
    /// stores the form's content through the save strategy of the open mode.
    /// </summary>
    public abstract class PfrFormDocumentViewModel : WithCommandsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPfrFormRendererFactory _rendererFactory;
        private readonly IPfrDocSaveStrategyFactory _saveStrategyFactory;
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Set in Open; Save reads the content from it, so Open must have run first.
        /// </summary>
        private IFormRenderer _renderer;
        private IPfrFormInfo _formInfo;
        private IConnection _connection;
        /// <summary>
        /// Null until a document is loaded in Open or created by Save; when it is non-null and the
        /// mode is not Copy, Save stores into it instead of creating a new one.
        /// </summary>
        private IDocument _document;
        /// <summary>
        /// Set from the opening event; Save switches it to Edit after a success.
        /// </summary>
        private ViewMode _mode;
        private UIElement _visualReportForm;

        protected PfrFormDocumentViewModel(IEventAggregator eventAggregator, IPfrFormRendererFactory rendererFactory,
            IPfrDocSaveStrategyFactory saveStrategyFactory, IPfrUoWService uowService, IPfrDalFacade dalFacade, ILoggerFacade logger)
        {
            _eventAggregator = eventAggregator;
            _rendererFactory = rendererFactory;
            _saveStrategyFactory = saveStrategyFactory;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _logger = logger;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmCloseDialog = new UserDialogRequest();
            DisabledPOPDErrorDialog = new UserDialogRequest();
            ConfirmRecalcDialog = new UserDialogRequest();
            SendConfirmYesNoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            // Subscribing in the constructor means only events published after the instance exists
            // are seen; Open removes both subscriptions again.
            _eventAggregator.GetEvent<CreateExchangeEvent>().Subscribe(CreateExchangeHandle);
            _eventAggregator.GetEvent<ViewDocumentInExchangeEvent>().Subscribe(ViewDocumentInExchangeHandle);
        }

        public UIElement VisualReportForm
        {
            get { return _visualReportForm; }
            private set { _visualReportForm = value; RaisePropertyChanged(() => VisualReportForm); }
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ConfirmCloseDialog { get; private set; }

        public UserDialogRequest DisabledPOPDErrorDialog { get; private set; }

        public UserDialogRequest ConfirmRecalcDialog { get; private set; }

        public UserDialogRequest SendConfirmYesNoDialog { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public string CompanyName { get; private set; }

        public string DocumentName { get; private set; }

        public DateTime CreationDate { get; private set; }

        /// <summary>
        /// These three flags are fixed: no going back, no structure panel and no keeping the
        /// instance alive.
        /// </summary>
        public bool IsNeedGoBack { get { return false; } }

        public bool IsShowingStructure { get { return false; } }

        public bool KeepAlive { get { return false; } }

        public bool CanCloseDialog { get; private set; }

        public IDocument Document { get { return _document; } }

        /// <summary>
        /// Navigation away is never blocked, because the callback always gets true.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Always false, so this instance is never picked as the target of a later navigation.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// With a copied exchange, the loader reloads it with its documents and takes its main
        /// document; without one, the loader is null and the form opens empty. The reload is
        /// wrapped in a lambda so that it runs later, inside Open's read-only scope.
        /// </summary>
        private void CreateExchangeHandle(CreateExchangeEventArgs arg)
        {
            Open(arg.Connection, arg.FormInfo, arg.ViewMode, arg.CopiedExchange == null ? null : (Func<IDocument>)(() =>
                _dalFacade.Repositories.ExchangeRepository.Reload(arg.CopiedExchange, _dalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments).MainDocument));
        }

        /// <summary>
        /// This follows the same scheme as CreateExchangeHandle, but here the opened document
        /// itself is reloaded with its content included.
        /// </summary>
        private void ViewDocumentInExchangeHandle(ViewExchangeEventArgs arg)
        {
            Open(arg.Connection, arg.FormInfo, arg.ViewMode, arg.IncludeOpenDocument == null ? null : (Func<IDocument>)(() =>
                _dalFacade.Repositories.DocumentRepository.Reload(arg.IncludeOpenDocument, _dalFacade.Includes.DocuemntIncludesSet.LoadContent)));
        }

        /// <summary>
        /// Renders the form, with the content of the loaded document when there is one; only the
        /// first of the two events is taken.
        /// </summary>
        private void Open(IConnection connection, IPfrFormInfo formInfo, ViewMode mode, Func<IDocument> loadDocument)
        {
            // Both subscriptions are removed first, so a later publish of either event cannot
            // re-render this instance.
            _eventAggregator.GetEvent<CreateExchangeEvent>().Unsubscribe(CreateExchangeHandle);
            _eventAggregator.GetEvent<ViewDocumentInExchangeEvent>().Unsubscribe(ViewDocumentInExchangeHandle);
            _connection = connection;
            _formInfo = formInfo;
            _mode = mode;
            // CompanyName stays null when the connection has no company.
            CompanyName = _connection.Company == null ? null : _connection.Company.CompanyShortName;
            // The current time is used for a new form; it is replaced by the stored creation date
            // when a document is loaded.
            CreationDate = DateTime.Now;

            byte[] xml = null;
            if (loadDocument != null)
            {
                // The loader's reload and the content read both run inside this read-only scope;
                // the loaded document is kept after the scope ends.
                using (_uowService.GetReadonlyScope())
                {
                    _document = loadDocument();
                    if (_document != null)
                    {
                        // Rewinds the stream so ReadAllBytes returns the whole content, whatever
                        // position an earlier read left.
                        _document.Content.Position = 0;
                        xml = _document.Content.ReadAllBytes();
                        CreationDate = _document.CreationDate;
                    }
                }
            }

            // Stored XML selects the overload that also takes the mode; with no loader, or a
            // loader that returned null, an empty form is rendered.
            var task = xml == null
                ? _rendererFactory.CreateRenderer(_formInfo, new ParamsCatalog<object>())
                : _rendererFactory.CreateRenderer(_formInfo, new ParamsCatalog<object>(), _mode, xml);
            // Blocks the calling thread until the renderer exists; an error from the factory
            // surfaces here as an AggregateException.
            Task.WaitAll(task);
            _renderer = task.Result;
            VisualReportForm = _renderer.GetVisualForm();
            DocumentName = _renderer.GetDocumentName();

            // The commands depend on _mode, so they are built only after it is set.
            ConfigureCommands();
            // These are raised together at the end because the private auto-property setters raise
            // nothing themselves.
            RaisePropertyChanged(() => CompanyName);
            RaisePropertyChanged(() => DocumentName);
            RaisePropertyChanged(() => CreationDate);
        }

        private void ConfigureCommands()
        {
            Commands.Clear();
            Commands["CloseCommand"] = new DelegateCommand(Close);
            // View and Observation modes are read-only, so only CloseCommand is offered.
            if (_mode != ViewMode.View && _mode != ViewMode.Observation)
            {
                Commands["SaveCommand"] = new DelegateCommand(() => Save());
                // Closes only when Save returns true, so a failed save leaves the editor open with
                // the error shown.
                Commands["SaveAndCloseCommand"] = new DelegateCommand(() => { if (Save()) { Close(); } });
            }
            RaisePropertyChanged(() => Commands);
        }

        private void Close()
        {
            // Closing is signalled only through this property change; no other state is reset.
            CanCloseDialog = true;
            RaisePropertyChanged(() => CanCloseDialog);
        }

        /// <summary>
        /// Stores the form's content: into the open document, or into a new one of the form's
        /// type and version.
        /// </summary>
        public bool Save()
        {
            try
            {
                // The content is fetched and waited for before the scope opens; a failure here is
                // caught below, just like one from saving.
                var content = _renderer.GetDocumentContent(true).Result;
                using (var scope = _uowService.GetReadWriteScope(false))
                {
                    // A new document is made when none is loaded, or in Copy mode. For example, if
                    // a form opened in Copy mode is saved twice, the first save creates a document
                    // and switches _mode to Edit, so the second save stores into that same
                    // document.
                    if (_document == null || _mode == ViewMode.Copy)
                    {
                        _document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                            .ForConnection(_connection)
                            .SetTypeAndVersion(_formInfo.DocumentType, _formInfo.Version)
                            .CreationDate(DateTime.Now)
                            .Done();
                        // ExchangeDocType is derived from the document type just set by
                        // SetTypeAndVersion.
                        _document.ExchangeDocType = _document.DocumentType.ConvertToDocumentType();
                        // The file name comes from the renderer, the same source as DocumentName.
                        _document.FileName = _renderer.GetDocumentName();
                    }
                    // The strategy is picked from the connection and the current mode before _mode
                    // changes; the remaining arguments are null and two empty document sequences.
                    _saveStrategyFactory.GetStrategy(_connection, _mode)
                        .SaveDocumentWithIncludes(_document, content, null, Enumerable.Empty<IDocument>(), Enumerable.Empty<IDocument>());
                    // Commit is reached only when the strategy returns without throwing.
                    scope.Commit();
                }
                // Later saves use the Edit strategy and update this document rather than creating
                // another.
                _mode = ViewMode.Edit;
                return true;
            }
            catch (Exception ex)
            {
                // The user sees the short message, while the log gets the full message at low
                // priority.
                ErrorDialog.Raise(ex.Message);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
                return false;
            }
        }
    }
}
