/*
 * Shows the documents of one incoming exchange. The constructor subscribes OnViewDetails to
 * ViewDetailsEvent. Each publication replaces Exchange, Connection and the document list, so the
 * view always shows the exchange published last.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Подробности входящего обмена (входящие платёжные сведения): получает обмен через
    /// ViewDetailsEvent и показывает его документы.
    /// </summary>
    internal class OpenDetailsViewModel : WithCommandsViewModel, IOpenDetailsViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private IEnumerable<IDocument> _documents = Enumerable.Empty<IDocument>();

        public OpenDetailsViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            // The subscription is made at construction, so the view model reacts to events from
            // then on.
            _eventAggregator.GetEvent<ViewDetailsEvent>().Subscribe(OnViewDetails);
        }

        public bool KeepAlive { get { return false; } }

        public IDocumentExchange Exchange { get; private set; }

        public IConnection Connection { get; private set; }

        public IEnumerable<IDocument> Documents
        {
            get { return _documents; }
            private set { _documents = value; RaisePropertyChanged(() => Documents); }
        }

        private void OnViewDetails(ViewExchangeEventArgs args)
        {
            Exchange = args.Exchange;
            Connection = args.Connection;
            // The documents of every transaction are flattened into one list in transaction order,
            // and ToList takes a snapshot of them. args.Exchange must not be null, because its
            // Transactions are read here.
            Documents = args.Exchange.Transactions.SelectMany(t => t.Documents).ToList();
            // Exchange and Connection are auto-properties that raise nothing themselves, so their
            // changes are announced here, after Documents.
            RaisePropertyChanged(() => Exchange);
            RaisePropertyChanged(() => Connection);
        }
    }
}
