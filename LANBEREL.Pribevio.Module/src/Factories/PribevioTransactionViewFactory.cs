using System.Windows;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.Module.Views;

namespace LANBEREL.Pribevio.Module.Factories.PribevioTransactionViewFactory
{
    /// <summary>
    /// Picks the view for a transaction without a known form by the transaction type; the view
    /// model is created before the transaction is published, because it subscribes in its constructor.
    /// </summary>
    public class PribevioTransactionViewFactory
    {
        private readonly ITransaction _transaction;
        private readonly IUnityContainer _container;
        private readonly IEventAggregator _eventAggregator;

        public PribevioTransactionViewFactory(ITransaction transaction, IUnityContainer container, IEventAggregator eventAggregator)
        {
            _transaction = transaction;
            _container = container;
            _eventAggregator = eventAggregator;
        }

        public UIElement Create()
        {
            switch (_transaction.Type)
            {
                case TransactionType.Error:
                case TransactionType.ErrorMessage:
                    var errorModel = _container.Resolve<IErrorNotificationViewModel>();
                    _eventAggregator.GetEvent<PribevioShowTransactionEvent>().Publish(_transaction);
                    return new ErrorNotificationView(errorModel);
                case TransactionType.ErServerConfirm:
                    var confirmModel = _container.Resolve<IServerConfirmViewModel>();
                    _eventAggregator.GetEvent<PribevioShowTransactionEvent>().Publish(_transaction);
                    return new ServerConfirmView(confirmModel);
                // Types with no dedicated view return null.
                default:
                    return null;
            }
        }
    }
}
