/*
 * View model for an error notification. It subscribes to the document-show event when constructed
 * and loads only the first document published after that. It extracts the error description into a
 * bindable ErrorText, then unsubscribes.
 */
using Microsoft.Practices.Prism.Events;
using System;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.XmlParser;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.Module.Views
{
	public class FsgsErrorNotificationViewModel : WithCommandsViewModel, IFsgsErrorNotificationViewModel, INotifyCanCloseChanged
	{
		private string _errorText;
		private IEventAggregator _eventAggregator;
		private bool _canClose;

		public FsgsErrorNotificationViewModel(IEventAggregator eventAggregator)
		{
			_eventAggregator = eventAggregator;
			ConfigureEvent();
		}

		/// <summary>
		/// Setting it raises PropertyChanged, so a bound view refreshes.
		/// </summary>
		public string ErrorText
		{
			get
			{
				return _errorText;
			}
			set
			{
				_errorText = value;
				RaisePropertyChanged(() => ErrorText);
			}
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

		private void ConfigureEvent()
		{
			_eventAggregator.GetEvent<FsgsShowTransactionDocumentEvent>().Subscribe(SelectedDocumentChanged);
		}

		private void UnsubscribeEvent()
		{
			_eventAggregator.GetEvent<FsgsShowTransactionDocumentEvent>().Unsubscribe(SelectedDocumentChanged);
		}

		/// <summary>
		/// Rewinding first lets the parser start at the beginning, whatever an earlier reader left
		/// the position at.
		/// </summary>
		private void SelectedDocumentChanged(IDocument document)
		{
			var stream = document.Content;
			stream.Position = 0;

			var parser = new ErrorNotificationParser(stream);
			
			ErrorText = parser.GetErrorDescription();

			// Unsubscribing here means later publishes for other windows don't overwrite this
			// one's text.
			UnsubscribeEvent();
		}

	}
}
