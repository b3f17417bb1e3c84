using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Module.Views.ExchangeDetails;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Details of the exchange of the selected document: its transactions in order.
    /// </summary>
    public class EdoExchangeDetailsViewModel : WithCommandsViewModel, IEdoExchangeDetailsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;
        private IDocumentExchange _exchange;
        private bool _isBusy;

        public EdoExchangeDetailsViewModel(IEventAggregator eventAggregator, IEdoDalFacade dalFacade, IEdoUoWService uowService)
        {
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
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
            get { return _exchange == null ? default(DateTime) : _exchange.CreationDate; }
        }

        public string DocumentExcgangeDescription
        {
            get { return _exchange?.FirstTransaction?.Subject; }
        }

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
            IsBusy = true;
            try
            {
                _exchange = null;
                if (document != null)
                {
                    using (_uowService.GetReadonlyScope())
                    {
                        _exchange = _dalFacade.Repositories.DocumentExchangeRepository
                            .Query(new EdoExchangeQueryParam { ByRelatedDocumentId = document.Identifier.ToString() })
                            .FirstOrDefault();
                    }
                }
                TransactionAdapter = (_exchange?.RelatedTransactions ?? Enumerable.Empty<IDocExTransaction>())
                    .OrderBy(t => t.CreationDate)
                    .Select(t => (ITransactionAdapter)new TransactionAdapter(t,
                        new DelegateCommand(() => OpenTransaction(t))))
                    .ToList();
            }
            finally
            {
                IsBusy = false;
            }
            RaisePropertyChanged("TransactionAdapter");
            RaisePropertyChanged("IsDocumentSet");
            RaisePropertyChanged("CreationDate");
            RaisePropertyChanged("DocumentExcgangeDescription");
        }

        private void OpenTransaction(IDocExTransaction transaction)
        {
            var document = transaction.RelatedDocuments.FirstOrDefault();
            if (document != null)
                _eventAggregator.GetEvent<EdoShowExchangeDocumentEvent>().Publish(document);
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
            _eventAggregator.GetEvent<EdoDocumentSelectedEvent>().Unsubscribe(SetDocument);
        }
    }
}
