/*
 * View model for a notification document. It subscribes to the document-show event in its
 * constructor and, on the first published document, parses the notification XML. The parsed
 * sender, receiver, exchange, document type and send date are exposed as bindable properties, then
 * it unsubscribes. Every property setter raises PropertyChanged, so the view updates as the values
 * are filled one by one.
 */
using System;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.XmlParser;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.Module.Views
{
	public class FsgsNotificationViewModel : WithCommandsViewModel, IFsgsNotificationViewModel, INotifyCanCloseChanged
	{
		private string _receiverId;
		private string _receiverName;
		private string _receiverType;
		private string _senderId;
		private string _senderName;
		private string _senderType;
		private string _exchangeID;
		private string _sendDate;
		private bool _hasSendDate;
		private string _documentType;
		private string _notificationType;
		private IEventAggregator _eventAggregator;
		private bool _canClose;

		public FsgsNotificationViewModel(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
			ConfigureEvent();
		}

		public bool CanCloseDialog
		{
			get
			{
				return _canClose;
			}
			private set
			{
				_canClose = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		public string NotificationType
		{
			get
			{
				return _notificationType;
			}
			set
			{
				_notificationType = value;
				RaisePropertyChanged(() => NotificationType);
			}
		}

		/// <summary>
		/// Lets the view hide the send date when it can't be parsed.
		/// </summary>
		public bool HasSendDate
		{
			get
			{
				return _hasSendDate;
			}
			set
			{
				_hasSendDate = value;
				RaisePropertyChanged(() => HasSendDate);
			}
		}

		/// <summary>
		/// Holds the parsed date formatted with the "f" pattern of the current culture: full date
		/// with a short time.
		/// </summary>
		public string SendDate
		{
			get
			{
				return _sendDate;
			}
			set
			{
				_sendDate = value;
				RaisePropertyChanged(() => SendDate);
			}
		}

		public string DocumentType
		{
			get
			{
				return _documentType;
			}
			set
			{
				_documentType = value;
				RaisePropertyChanged(() => DocumentType);
			}
		}

		public string ExchangeID
		{
			get
			{
				return _exchangeID;
			}
			set
			{
				_exchangeID = value;
				RaisePropertyChanged(() => ExchangeID);
			}
		}

		public string SenderType
		{
			get
			{
				return _senderType;
			}
			set
			{
				_senderType = value;
				RaisePropertyChanged(() => SenderType);
			}
		}

		public string SenderName
		{
			get
			{
				return _senderName;
			}
			set
			{
				_senderName = value;
				RaisePropertyChanged(() => SenderName);
			}
		}

		public string SenderId
		{
			get
			{
				return _senderId;
			}
			set
			{
				_senderId = value;
				RaisePropertyChanged(() => SenderId);
			}
		}

		public string ReceiverType
		{
			get
			{
				return _receiverType;
			}
			set
			{
				_receiverType = value;
				RaisePropertyChanged(() => ReceiverType);
			}
		}

		public string ReceiverName
		{
			get
			{
				return _receiverName;
			}
			set
			{
				_receiverName = value;
				RaisePropertyChanged(() => ReceiverName);
			}
		}

		public string ReceiverId
		{
			get
			{
				return _receiverId;
			}
			set
			{
				_receiverId = value;
				RaisePropertyChanged(() => ReceiverId);
			}
		}

		private void ConfigureEvent()
		{
			_eventAggregator.GetEvent<FsgsShowTransactionDocumentEvent>().Subscribe(SelectedDocumentChanged);
		}

		private void UnsubscribeEvent()
		{
			_eventAggregator.GetEvent<FsgsShowTransactionDocumentEvent>().Unsubscribe(SelectedDocumentChanged);
		}

		private void SelectedDocumentChanged(IDocument document)
		{
		    // Set to true before parsing so that only the catch below can clear it.
		    HasSendDate = true;

			// The stream is rewound so the parser reads the content from its start.
			var stream = document.Content;
			stream.Position = 0;

			var parser = new NotificationXmlParser(stream);

            try
            {
                // Parsing uses the current culture. Any exception, such as a missing or badly
                // formatted value, is caught, and SendDate keeps its previous value (null for a
                // new model).
                var senddate = DateTime.Parse(parser.GetDateTime());
                SendDate = senddate.ToString("f");
            }
            catch
            {
                HasSendDate = false;
            }

			// The type label comes from the stored document's description, not from the XML.
			NotificationType = document.Description;

			ExchangeID = parser.GetExchangeId();

			DocumentType = parser.GetDocumentType();
			
            SenderType = parser.GetSenderType();
			SenderName = parser.GetSenderName();
			SenderId = parser.GetSenderId();
			
            ReceiverType = parser.GetReceiverType();
			ReceiverName = parser.GetReceiverName();
			ReceiverId = parser.GetReceiverId();

			// Unsubscribing after the first document stops later publishes from replacing this
			// view's data.
			UnsubscribeEvent();
		}
	}
}
