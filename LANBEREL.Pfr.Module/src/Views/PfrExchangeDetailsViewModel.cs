/*
 * Shows details of the exchange picked in a list. On each selection event it reads the exchange's
 * connection and fills the date, description and sender visibility. It also wraps every
 * transaction in an adapter with an open command. Opening a transaction reloads its main document
 * and creates a host, which it hands to DialogRequest. It then requests navigation of the host
 * region to the exchange document view and publishes PfrShowRelatedDocumentEvent with the loaded
 * data. The subscription made in the constructor is released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Views.PfrExchange.PfrExchangeDetailsView;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Подробности обмена, выбранного в списке (PfrDocumentExchangeSelectedEvent): описание, дата
    /// создания и транзакции обмена; транзакция открывается в окне документа обмена.
    /// </summary>
    internal class PfrExchangeDetailsViewModel : WithCommandsViewModel, IPfrExchangeDetailsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        private readonly IDocumentExchangeInfoService _exchangeInfoService;
        private readonly IHostContentFactory _hostFactory;
        private readonly IRegionManager _regionManager;
        private IEnumerable<IPfrDocumentExchangeAdapter> _adapters = Enumerable.Empty<IPfrDocumentExchangeAdapter>();
        private DateTime _creationDate;
        private string _description;
        private bool _isBusy;
        private bool _isShowSender;

        public PfrExchangeDetailsViewModel(IEventAggregator eventAggregator, IPfrUoWService uowService, IPfrDalFacade dalFacade,
            IDocumentExchangeInfoService exchangeInfoService, IHostContentFactory hostFactory, IRegionManager regionManager)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _exchangeInfoService = exchangeInfoService;
            _hostFactory = hostFactory;
            _regionManager = regionManager;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmYesNoDialog = new UserDialogRequest();
            // Subscribing here means the model keeps receiving selections until Dispose is called.
            _eventAggregator.GetEvent<PfrDocumentExchangeSelectedEvent>().Subscribe(OnExchangeSelected);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ConfirmYesNoDialog { get; private set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set { _isBusy = value; RaisePropertyChanged(() => IsBusy); }
        }

        public DateTime CreationDate
        {
            get { return _creationDate; }
            private set { _creationDate = value; RaisePropertyChanged(() => CreationDate); }
        }

        public string DocumentExcgangeDescription
        {
            get { return _description; }
            private set { _description = value; RaisePropertyChanged(() => DocumentExcgangeDescription); }
        }

        public bool IsShowSender
        {
            get { return _isShowSender; }
            set { _isShowSender = value; RaisePropertyChanged(() => IsShowSender); }
        }

        public IEnumerable<IPfrDocumentExchangeAdapter> PfrDocumentExchangeAdapter
        {
            get { return _adapters; }
            private set { _adapters = value; RaisePropertyChanged(() => PfrDocumentExchangeAdapter); }
        }

        /// <summary>
        /// When Prism region navigation consults these members, false means the instance is not
        /// kept alive and is not reused for a new navigation request.
        /// </summary>
        public bool KeepAlive { get { return false; } }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        /// <summary>
        /// The navigation callbacks do nothing, because all data arrives through the selection
        /// event.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void Dispose()
        {
            // Unsubscribe is given the same method that Subscribe received, so the matching
            // subscription is removed.
            _eventAggregator.GetEvent<PfrDocumentExchangeSelectedEvent>().Unsubscribe(OnExchangeSelected);
        }

        /// <summary>
        /// Transactions are listed in the order the exchange holds them; the sender column is shown
        /// for incoming exchanges.
        /// </summary>
        private void OnExchangeSelected(IDocumentExchange exchange)
        {
            IsBusy = true;
            try
            {
                IConnection connection;
                using (_uowService.GetReadonlyScope())
                {
                    // The connection is found by the exchange's related identifier and may be
                    // null. The read-only scope closes before the adapters are built.
                    connection = _dalFacade.Repositories.ConnectionRepository
                        .Query(new PfrConnectionQueryParam { ConnectionIdentifiers = new[] { exchange.RelatedConnectionIdentifier } })
                        .FirstOrDefault();
                }
                CreationDate = exchange.CreateDateLocal;
                DocumentExcgangeDescription = _exchangeInfoService.GetDescription(exchange);
                // Only incoming exchanges show the sender. Every other direction hides it.
                IsShowSender = exchange.Direction == LANBEREL.Infrastructure.DAL.Enums.Direction.Incoming;
                // The type is fully qualified because, inside this class, the simple name
                // PfrDocumentExchangeAdapter binds to the property of that name. ToList builds the
                // adapters once per selection.
                PfrDocumentExchangeAdapter = exchange.Transactions
                    .Select(t => (IPfrDocumentExchangeAdapter)new global::LANBEREL.Pfr.Module.Views.PfrExchange.PfrExchangeDetailsView.PfrDocumentExchangeAdapter.PfrDocumentExchangeAdapter(t, connection)
                    {
                        // The command captures this exchange, transaction and connection, so it
                        // opens the right item even after another exchange is selected.
                        // IsCommandActive is false for a transaction without a main document,
                        // since opening reloads that document.
                        OpenCommand = new DelegateCommand(() => OpenTransaction(exchange, t, connection)),
                        IsCommandActive = t.MainDocument != null
                    })
                    .ToList();
            }
            finally
            {
                // IsBusy is cleared even if reading fails. The exception itself is not caught
                // here.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Opens the transaction with its main document, content and signatures loaded.
        /// </summary>
        private void OpenTransaction(IDocumentExchange exchange, ITransaction transaction, IConnection connection)
        {
            IDocument document;
            using (_uowService.GetReadonlyScope())
            {
                // The reload asks for content and signatures through the include set, so the
                // document sent on carries both. The scope closes before any UI work starts.
                var includes = _dalFacade.Includes.DocuemntIncludesSet;
                document = _dalFacade.Repositories.DocumentRepository.Reload(transaction.MainDocument, includes.LoadContent, includes.LoadSignatures);
            }
            // A new host is created for every opening. It is handed to DialogRequest before
            // navigation targets its RegionName.
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.ExchangeDocumentView);
            // Publishing follows the navigation request, so the transaction, exchange, connection
            // and document are sent only after the document view has been requested in the host
            // region.
            _eventAggregator.GetEvent<PfrShowRelatedDocumentEvent>().Publish(new ViewTransactionEvenArgs
            {
                Transaction = transaction,
                Exchange = exchange,
                Connection = connection,
                Document = document
            });
        }
    }
}
