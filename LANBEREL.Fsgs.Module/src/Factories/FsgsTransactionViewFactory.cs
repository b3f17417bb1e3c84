/*
 * Chooses and builds the view for a transaction's main document, based on the transaction type.
 * Each branch creates the matching view model and then publishes the document over the event
 * aggregator. The view model's constructor subscribes to that event, so creating it before Publish
 * is what lets it load the document. The view is then wrapped around that view model.
 */
using System.Windows;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Module.Views;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.Module.Factories
{
	public class FsgsTransactionViewFactory
	{
        private IEventAggregator _eventAggregator;

        public FsgsTransactionViewFactory(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }


        public UIElement Create(TransactionType transactionType, IDocument mainTransactionDocument)
		{
			switch (transactionType)
			{
				// Four types share the notification view, which reads its fields from notification
				// XML.
				case TransactionType.Confirm:
				case TransactionType.Notification:
				case TransactionType.ReportNotification:
				case TransactionType.ProtocolNotification:
					var notificationModel = new FsgsNotificationViewModel(_eventAggregator);
					// Publish reaches every current subscriber of this event, not only the model
					// just created.
					_eventAggregator.GetEvent<FsgsShowTransactionDocumentEvent>().Publish(mainTransactionDocument);
					return new FsgsNotificationView(notificationModel);
				case TransactionType.Protocol:
					var protocolModel = new FsgsProtocolViewModel(_eventAggregator);
					_eventAggregator.GetEvent<FsgsShowTransactionDocumentEvent>().Publish(mainTransactionDocument);
					return new FsgsProtocolView(protocolModel);
				case TransactionType.ErrorNotification:
					var errorNotificationModel = new FsgsErrorNotificationViewModel(_eventAggregator);
					_eventAggregator.GetEvent<FsgsShowTransactionDocumentEvent>().Publish(mainTransactionDocument);
					return new FsgsErrorNotificationView(errorNotificationModel);

				// Any other transaction type gets no view, and callers receive null.
				default:
					return null; 
			}
		}
	}
}
