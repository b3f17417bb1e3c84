/*
 * Shows the transactions of whichever exchange FsgsDocumentExchangeSelectedEvent reports. On each
 * selection the exchange is reloaded with its transactions and their documents inside a read-only
 * unit-of-work scope, stored in the module environment under DetailedExchange, and turned into
 * adapters ordered by creation date. Each adapter's OpenCommand calls back into OpenTransaction,
 * which opens a dialog host, navigates it to the exchange document view and publishes the
 * transaction. Dispose removes the subscription made in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Details of the exchange selected in a list: its transactions, each of which opens in the
    /// exchange document view.
    /// </summary>
    public class FsgsExchangeDetailsViewModel : WithCommandsViewModel, IFsgsExchangeDetailsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IFsgsModuleEnvironment _moduleEnvironment;
        private readonly IHostContentFactory _hostFactory;
        private IDocumentExchange _exchange;
        /// <summary>
        /// Starts empty so the bound list has something to enumerate before the first selection.
        /// </summary>
        private IEnumerable<IFsgsDocumentExchangeAdapter> _adapters = Enumerable.Empty<IFsgsDocumentExchangeAdapter>();
        private bool _isBusy;
        private bool _isShowSender;

        public FsgsExchangeDetailsViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService, IFsgsModuleEnvironment moduleEnvironment, IHostContentFactory hostFactory)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _moduleEnvironment = moduleEnvironment;
            _hostFactory = hostFactory;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmYesNoDialog = new UserDialogRequest();
            _eventAggregator.GetEvent<FsgsDocumentExchangeSelectedEvent>().Subscribe(OnExchangeSelected);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ConfirmYesNoDialog { get; private set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public DateTime CreationDate
        {
            // Before any exchange is selected this returns default(DateTime), and
            // DocumentExcgangeDescription returns null.
            get { return _exchange != null ? _exchange.CreateDateLocal : default(DateTime); }
        }

        public string DocumentExcgangeDescription
        {
            get { return _exchange != null ? _exchange.Description : null; }
        }

        public IEnumerable<IFsgsDocumentExchangeAdapter> FsgsDocumentExchangeAdapter
        {
            get { return _adapters; }
        }

        public bool IsShowSender
        {
            get { return _isShowSender; }
            set
            {
                _isShowSender = value;
                RaisePropertyChanged(() => IsShowSender);
            }
        }

        public bool KeepAlive
        {
            get { return true; }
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
            _eventAggregator.GetEvent<FsgsDocumentExchangeSelectedEvent>().Unsubscribe(OnExchangeSelected);
        }

        private void OnExchangeSelected(IDocumentExchange exchange)
        {
            // IsBusy is reset in the finally block even when the reload throws; the
            // property-changed notifications below are then skipped because the exception leaves
            // the method.
            IsBusy = true;
            try
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
                {
                    _exchange = _dalFacade.Repositories.ExchangeRepository.Reload(exchange,
                        _dalFacade.Includes.DocumentExchangeIncludesSet.LoadTransactions.With(_dalFacade.Includes.DocumentExchangeIncludesSet.LoadDocuments));
                }
                // Any earlier DetailedExchange value is removed before the new one is added, so
                // the parameter refers to the exchange just loaded.
                if (_moduleEnvironment.Contains(ModuleEnvironmentParams.DetailedExchange))
                    _moduleEnvironment.RemoveParameter(ModuleEnvironmentParams.DetailedExchange);
                _moduleEnvironment.AddParameter(ModuleEnvironmentParams.DetailedExchange, _exchange);
                // ToList fixes one set of adapter instances; a lazy Select would build new
                // adapters, with IsCommandActive reset to true, each time the view enumerated the
                // list.
                _adapters = _exchange.Transactions
                    .OrderBy(t => t.CreateDate)
                    .Select(t => (IFsgsDocumentExchangeAdapter)new FsgsDocumentExchangeAdapter(t, OpenTransaction))
                    .ToList();
            }
            finally
            {
                IsBusy = false;
            }
            // Raised after the busy flag drops, once _exchange and _adapters both hold the new
            // selection.
            RaisePropertyChanged(() => CreationDate);
            RaisePropertyChanged(() => DocumentExcgangeDescription);
            RaisePropertyChanged(() => FsgsDocumentExchangeAdapter);
        }

        /// <summary>
        /// Called by an adapter's OpenCommand with that adapter's own transaction. Each call gets a
        /// new host, and the document view is requested in that host's region before the
        /// transaction is published.
        /// </summary>
        private void OpenTransaction(ITransaction transaction)
        {
            var host = _hostFactory.CreateHost();
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.ExchangeDocumentView);
            _eventAggregator.GetEvent<FsgsShowRelatedDocumentEvent>().Publish(transaction);
        }
    }

    /// <summary>
    /// One transaction of the exchange details.
    /// </summary>
    internal class FsgsDocumentExchangeAdapter : IFsgsDocumentExchangeAdapter
    {
        /// <summary>
        /// Every property reads from this transaction, and ItemViewed writes the Viewed flag
        /// straight back to it, so the change lands on the entity itself.
        /// </summary>
        private readonly ITransaction _transaction;

        public FsgsDocumentExchangeAdapter(ITransaction transaction, Action<ITransaction> open)
        {
            _transaction = transaction;
            // The lambda captures this adapter's transaction, so executing the command hands
            // exactly that transaction to the callback.
            OpenCommand = new DelegateCommand(() => open(_transaction));
            IsCommandActive = true;
        }

        public string DocumentIdentifier
        {
            // Null when the transaction has no main document.
            get { return _transaction.MainDocument != null ? _transaction.MainDocument.Identifier.ToString() : null; }
        }

        public string TransactionType
        {
            get { return _transaction.TransactionTypeUI; }
        }

        public string Status
        {
            get { return _transaction.StatusUI; }
        }

        public DateTime? DateTransaction
        {
            // Outgoing transactions show their send date; every other direction shows the receive
            // date.
            get { return _transaction.Direction == TransactionDirection.Out ? _transaction.SendDateLocal : _transaction.ReceiveDateLocal; }
        }

        public bool ItemViewed
        {
            get { return _transaction.Viewed; }
            set { _transaction.Viewed = value; }
        }

        public ICommand OpenCommand { get; private set; }

        public object GetItem()
        {
            return _transaction;
        }

        public bool IsCommandActive { get; set; }

        public string Sender
        {
            get { return _transaction.FromEmail; }
        }
    }
}
