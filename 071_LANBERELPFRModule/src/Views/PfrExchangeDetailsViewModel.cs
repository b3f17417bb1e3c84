using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Views.PfrExchange.PfrExchangeDetailsView;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Подробности обмена, выбранного в списке (PfrDocumentExchangeSelectedEvent): описание, дата
    /// создания и транзакции обмена.
    /// </summary>
    internal class PfrExchangeDetailsViewModel : WithCommandsViewModel, IPfrExchangeDetailsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        private readonly IDocumentExchangeInfoService _exchangeInfoService;
        private IEnumerable<IPfrDocumentExchangeAdapter> _adapters = Enumerable.Empty<IPfrDocumentExchangeAdapter>();
        private DateTime _creationDate;
        private string _description;
        private bool _isBusy;
        private bool _isShowSender;

        public PfrExchangeDetailsViewModel(IEventAggregator eventAggregator, IPfrUoWService uowService, IPfrDalFacade dalFacade,
            IDocumentExchangeInfoService exchangeInfoService)
        {
            _eventAggregator = eventAggregator;
            _uowService = uowService;
            _dalFacade = dalFacade;
            _exchangeInfoService = exchangeInfoService;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmYesNoDialog = new UserDialogRequest();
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

        public bool KeepAlive { get { return false; } }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void Dispose()
        {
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
                    connection = _dalFacade.Repositories.ConnectionRepository
                        .Query(new PfrConnectionQueryParam { ConnectionIdentifiers = new[] { exchange.RelatedConnectionIdentifier } })
                        .FirstOrDefault();
                }
                CreationDate = exchange.CreateDateLocal;
                DocumentExcgangeDescription = _exchangeInfoService.GetDescription(exchange);
                IsShowSender = exchange.Direction == LANBEREL.Infrastructure.DAL.Enums.Direction.Incoming;
                PfrDocumentExchangeAdapter = exchange.Transactions
                    .Select(t => (IPfrDocumentExchangeAdapter)new global::LANBEREL.Pfr.Module.Views.PfrExchange.PfrExchangeDetailsView.PfrDocumentExchangeAdapter.PfrDocumentExchangeAdapter(t, connection))
                    .ToList();
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
