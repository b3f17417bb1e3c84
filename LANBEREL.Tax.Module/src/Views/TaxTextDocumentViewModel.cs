/*
 * Text dialog for a document. The constructor subscribes to ViewDocumentEvent, and each event
 * reloads the document with its content and puts the text into Report. Closing sets
 * CanCloseDialog, which also unsubscribes, so a closed dialog no longer reacts to the event. The
 * navigation callbacks accept every request and do nothing else.
 */
namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.IO;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Regions;
    using LANBEREL.Tax.DAL;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Tax.DAL.Services;
    using LANBEREL.Tax.Module.Events;
    using LANBEREL.UnitOfWork;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.MVVM;

    /// <summary>
    /// Read only text of a document (the inventory opened from the document list): the document of the
    /// next ViewDocumentEvent is reloaded with its content, and the content is shown as text.
    /// </summary>
    internal class TaxTextDocumentViewModel : WithCommandsViewModel, ITaxTextDocumentViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ITaxUoWService _uowService;
        private readonly ITaxDalFacade _dalFacade;
        private bool _canCloseDialog;
        private string _report;

        public TaxTextDocumentViewModel(IEventAggregator eventAggregator, ITaxUoWService uowService, ITaxDalFacade dalFacade)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;

            // Close only sets CanCloseDialog; the unsubscribe happens in that property's setter.
            _commands["Close"] = new DelegateCommand(() => CanCloseDialog = true);
            _eventAggregator.GetEvent<ViewDocumentEvent>().Subscribe(ViewDocumentHandler);
        }

        public string Report
        {
            get { return _report; }
            private set
            {
                _report = value;
                RaisePropertyChanged(() => Report);
            }
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            private set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
                // Setting true unsubscribes, and setting false never subscribes again.
                if (_canCloseDialog)
                    _eventAggregator.GetEvent<ViewDocumentEvent>().Unsubscribe(ViewDocumentHandler);
            }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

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
        /// Runs for every ViewDocumentEvent published while subscribed, and replaces Report each
        /// time.
        /// </summary>
        private void ViewDocumentHandler(ViewDocumentEventArg arg)
        {
            IDocument document;
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Suppress))
            {
                // The document from the event is reloaded with its content included, in a scope
                // opened with the Suppress option, and that scope is committed.
                document = _dalFacade.Repositories.DocumentRepository.Reload(arg.Document, _dalFacade.Includes.DocumentIncludes.IncludeContent);
                scope.Commit();
            }

            // The content is decoded as windows-1251, as the other text views of the module do. A
            // document without content shows an empty text.
            if (document.Content == null) { Report = string.Empty; return; }
            // The stream is rewound because it may have been read before; without this only the
            // rest of the stream would be shown.
            document.Content.Position = 0;
            // The reader can switch encoding on a byte order mark, uses a 1024 byte buffer and
            // leaves the content stream open when disposed.
            using (var reader = new StreamReader(document.Content, System.Text.Encoding.GetEncoding("windows-1251"), true, 1024, true))
            {
                Report = reader.ReadToEnd();
            }
        }
    }
}
