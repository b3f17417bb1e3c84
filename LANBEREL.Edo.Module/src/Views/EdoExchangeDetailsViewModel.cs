/*
 * Shows the exchange that contains the selected document, with its transactions listed oldest
 * first. SetDocument runs on each document-selected event. It reads the exchange inside a
 * read-only unit of work and wraps every transaction in an adapter. Each adapter gets an open
 * command and callbacks that load the content or the carrying message, save to a chosen file, or
 * open the content through a temporary file. Opening a transaction shows its first document in a
 * new dialog host, and Dispose removes the event subscription.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Views.ExchangeDetails;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Details of the exchange of the selected document: its transactions in order. A transaction's
    /// document opens in the exchange document view, in a dialog of its own.
    /// </summary>
    public class EdoExchangeDetailsViewModel : WithCommandsViewModel, IEdoExchangeDetailsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private IDocumentExchange _exchange;
        private bool _isBusy;

        public EdoExchangeDetailsViewModel(IEventAggregator eventAggregator, IEdoDalFacade dalFacade, IEdoUoWService uowService,
            IHostContentFactory hostFactory, IRegionManager regionManager)
        {
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            DialogRequest = new CanCloseUserDialogRequestt();
            TransactionAdapter = new List<ITransactionAdapter>();
            _eventAggregator.GetEvent<EdoDocumentSelectedEvent>().Subscribe(SetDocument);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set { _isBusy = value; RaisePropertyChanged("IsBusy"); }
        }

        public bool IsDocumentSet
        {
            get { return _exchange != null; }
        }

        public DateTime CreationDate
        {
            // Without an exchange, the date is DateTime's default, which is its minimum value, not
            // null.
            get { return _exchange == null ? default(DateTime) : _exchange.CreationDate; }
        }

        public string DocumentExcgangeDescription
        {
            get { return _exchange?.FirstTransaction?.Subject; }
        }

        /// <summary>
        /// The list is replaced as a whole on each SetDocument; because it is a plain List, change
        /// notification comes only from the explicit RaisePropertyChanged calls.
        /// </summary>
        public List<ITransactionAdapter> TransactionAdapter { get; private set; }

        public bool KeepAlive
        {
            get { return true; }
        }

        /// <summary>
        /// Loads the exchange that holds the document and builds a row per transaction.
        /// </summary>
        public void SetDocument(IDocument document)
        {
            // IsBusy covers the load and is reset in finally even if the query throws.
            IsBusy = true;
            try
            {
                // Cleared first, so a null document, or one with no exchange, leaves an empty list
                // rather than the previous exchange.
                _exchange = null;
                if (document != null)
                {
                    using (_uowService.GetReadonlyScope())
                    {
                        // The lookup key is the document identifier as a string; when several
                        // exchanges match, the first one the repository returns is used.
                        _exchange = _dalFacade.Repositories.DocumentExchangeRepository
                            .Query(new EdoExchangeQueryParam { ByRelatedDocumentId = document.Identifier.ToString() })
                            .FirstOrDefault();
                    }
                }
                // Transactions are sorted by CreationDate, ascending, and each adapter's open
                // command captures its own transaction t.
                TransactionAdapter = (_exchange?.RelatedTransactions ?? Enumerable.Empty<IDocExTransaction>())
                    .OrderBy(t => t.CreationDate)
                    .Select(t => (ITransactionAdapter)new TransactionAdapter(t,
                        new DelegateCommand(() => OpenTransaction(t)), LoadContent, LoadMessage, SaveToFile, OpenAsFile))
                    .ToList();
            }
            finally
            {
                IsBusy = false;
            }
            // The notifications come after the finally block, so a failed load throws before any
            // of them is raised.
            RaisePropertyChanged("TransactionAdapter");
            RaisePropertyChanged("IsDocumentSet");
            RaisePropertyChanged("CreationDate");
            RaisePropertyChanged("DocumentExcgangeDescription");
        }

        private void OpenTransaction(IDocExTransaction transaction)
        {
            // Only the first related document is shown; a transaction with no related document
            // does nothing.
            var document = transaction.RelatedDocuments.FirstOrDefault();
            if (document == null)
                return;
            // The host dialog is raised and navigation into its region is requested before the
            // document is published to it.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, Constants.ViewNames.EdoExchangeDocumentView);
            _eventAggregator.GetEvent<EdoShowExchangeDocumentEvent>().Publish(document);
        }

        private Stream LoadContent(IDocument document)
        {
            // The document is reloaded with its content included, and the stream is taken before
            // the read-only scope ends.
            using (_uowService.GetReadonlyScope())
                return _dalFacade.Repositories.DocumentRepository.Reload(document, _dalFacade.Includes.DocumentIncludesSet.IncludeContent).Content;
        }

        /// <summary>
        /// The mail message that carried the document, with its MIME and package content.
        /// </summary>
        private IMessage LoadMessage(IDocument document)
        {
            // First throws when no message matches the document's related message identifier.
            using (_uowService.GetReadonlyScope())
                return _dalFacade.Repositories.MessageRepository
                    .Query(new EdoMessageQueryParam { Identifier = document.RelatedMessageIdentifier.ToString() },
                        _dalFacade.Includes.MessageIncludesSet.IncludeMimeContent.With(_dalFacade.Includes.MessageIncludesSet.IncludeZipContent))
                    .First();
        }

        private static void SaveToFile(string fileName, Action<string> write)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { FileName = fileName };
            // ShowDialog returns bool?, so a cancelled or closed dialog (false or null) writes
            // nothing.
            if (dialog.ShowDialog() == true)
                write(dialog.FileName);
        }

        private static void OpenAsFile(string extension, Action<string> write)
        {
            // A new GUID in the temp folder keeps the name from clashing with earlier files, and
            // the extension decides which program opens the file.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
            write(path);
            // Process.Start on a file path opens the file with the program associated with its
            // extension.
            Process.Start(path);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void Dispose()
        {
            // Unsubscribes the same SetDocument delegate, so the event aggregator no longer calls
            // into this instance.
            _eventAggregator.GetEvent<EdoDocumentSelectedEvent>().Unsubscribe(SetDocument);
        }
    }
}
