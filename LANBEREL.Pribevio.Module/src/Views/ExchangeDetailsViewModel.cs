/*
 * Follows the exchange selected elsewhere. A subscription to the selection event calls
 * SetExchange, which loads the exchange's transactions in a unit of work, wraps each in a row
 * adapter and then notifies the bound properties. Opening a row raises a dialog request with a new
 * host, navigates its region to the document view and publishes the transaction so that view can
 * show it. The subscription lasts until Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.Module.Constants;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Module.Views.ExchangeDetails;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Details of the exchange chosen in the list: its date, description and transactions. Opening
    /// a transaction shows its document in a dialog.
    /// </summary>
    internal class ExchangeDetailsViewModel : WithCommandsViewModel, IExchangeDetailsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        private IDocumentExchange _exchange;
        /// <summary>
        /// Empty rather than null, so bindings see no rows before any exchange is selected.
        /// </summary>
        private IEnumerable<IDocumentExchangeAdapter> _adapters = Enumerable.Empty<IDocumentExchangeAdapter>();
        private bool _isBusy;
        private bool _isShowSender;

        public ExchangeDetailsViewModel(IEventAggregator eventAggregator, IPribevioUoWService uowService, IPribevioDalFacade dalFacade,
            IRegionManager regionManager, IHostContentFactory hostFactory)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            DialogRequest = new CanCloseUserDialogRequestt();
            _eventAggregator.GetEvent<PribevioDocumentExchangeSelectedEvent>().Subscribe(SetExchange);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            private set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public bool IsDocumentExchangeSet
        {
            get { return _exchange != null; }
        }

        public DateTime CreationDate
        {
            get { return _exchange == null ? default(DateTime) : _exchange.CreateDate; }
        }

        public string DocumentExcgangeDescription
        {
            get
            {
                var main = _exchange?.Transactions.FirstOrDefault()?.MainDocument;
                return main == null ? null : main.Title;
            }
        }

        public IEnumerable<IDocumentExchangeAdapter> DocumentExchangeAdapter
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

        /// <summary>
        /// True keeps this view model in its region after navigation away, so the subscription and
        /// the current exchange survive.
        /// </summary>
        public bool KeepAlive
        {
            get { return true; }
        }

        /// <summary>
        /// A null exchange clears the view: no rows and the default date. Transactions are read
        /// inside the scope and sorted ascending by send date, with null dates first; for sends at
        /// 10:00 and 09:00, the rows show 09:00, then 10:00.
        /// </summary>
        internal void SetExchange(IDocumentExchange exchange)
        {
            IsBusy = true;
            try
            {
                List<ITransaction> transactions;
                using (_uowService.GetScope())
                {
                    transactions = exchange == null ? new List<ITransaction>() : exchange.Transactions.OrderBy(t => t.SendDate).ToList();
                }
                // The exchange and rows are replaced only after loading succeeds; an exception
                // leaves the previous ones in place, while IsBusy is still reset.
                _exchange = exchange;
                _adapters = transactions.Select(t => new DocumentExchangeAdapter(t, OpenTransaction)).ToList<IDocumentExchangeAdapter>();
            }
            finally
            {
                IsBusy = false;
            }
            // Notifications come after IsBusy is back to false and after both fields are replaced,
            // so bindings read a consistent state.
            RaisePropertyChanged(() => IsDocumentExchangeSet);
            RaisePropertyChanged(() => CreationDate);
            RaisePropertyChanged(() => DocumentExcgangeDescription);
            RaisePropertyChanged(() => DocumentExchangeAdapter);
        }

        private void OpenTransaction(ITransaction transaction)
        {
            var host = _hostFactory.CreateHost();
            // The transaction is published only after the dialog is raised and navigation to the
            // document view has been requested in the host's region.
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, ViewNames.ExchangeDocumentView);
            _eventAggregator.GetEvent<PribevioShowRelatedDocumentEvent>().Publish(transaction);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Any navigation to this view reuses this instance.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public void Dispose()
        {
            // Must pass the same SetExchange delegate that was subscribed, so the model stops
            // receiving selections.
            _eventAggregator.GetEvent<PribevioDocumentExchangeSelectedEvent>().Unsubscribe(SetExchange);
        }
    }
}
