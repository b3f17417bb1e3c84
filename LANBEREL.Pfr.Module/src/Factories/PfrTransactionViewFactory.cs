/*
 * Returns the WPF view for a transaction, chosen by its type. Three report-sending types get a
 * confirmation view, whose view model is resolved from the container and initialised directly with
 * the transaction. Every other type gets a description view, and the transaction and exchange are
 * not passed to its view model. Instead they are published through the event aggregator.
 */
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Module.Views;

namespace LANBEREL.Pfr.Module.Factories
{
    public class PfrTransactionViewFactory : IPfrTransactionViewFactory
    {
        private IUnityContainer _container;
        private IEventAggregator _eventAggregator;

        public PfrTransactionViewFactory(IUnityContainer container, IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _container = container;
        }

        public UIElement Create(ITransaction transaction, IDocumentExchange exchange)
        {
            // These event arguments are only published in the default branch, so the exchange is
            // unused for the three confirmation types.
            var eventData = new ViewTransactionEvenArgs
                            {
                                Transaction = transaction,
                                Exchange = exchange
                            };

            switch (transaction.Type)
            {
                case TransactionType.ConfirmedSendingReportsSz:
                case TransactionType.NotConfirmedSendingReportsSzStrInvalid:
                case TransactionType.NotObligatorySendingReportsSz:
                    // A view model is resolved on every call, and Init must run before the view is
                    // built around it.
                    var confirmViewModel = _container.Resolve<IPfrResponceConfirmViewModel>();
                    confirmViewModel.Init(transaction);
                    return new PfrResponceConfirmView(confirmViewModel);
                default:
                    var descViewModel = _container.Resolve<IpfrDescViewModel>();
                    // Publishing happens after the description view model is resolved and before
                    // the view is constructed.
                    _eventAggregator.GetEvent<PfrShowTransactionEvent>().Publish(eventData);
                    return new pfrDescView(descViewModel);
            }
        }
    }
}
