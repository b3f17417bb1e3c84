/*
 * View model for a protocol document, shown as plain text. Its constructor subscribes to the
 * document-show event. The first published document is read whole into ProtocolText, and then the
 * model unsubscribes, so later documents are ignored.
 */
using System.IO;
using System.Text;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsgs.Module.Views
{
	internal class FsgsProtocolViewModel : WithCommandsViewModel, IFsgsProtocolViewModel, INotifyCanCloseChanged
	{
        private IEventAggregator _eventAggregator;
		private bool _canClose;
		private string _protocolText;

		public FsgsProtocolViewModel(IEventAggregator eventAggregator)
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

		/// <summary>
		/// Setting it raises PropertyChanged, so a bound view shows the text.
		/// </summary>
		public string ProtocolText
		{
			get
			{
				return _protocolText;
			}
			set
			{
				_protocolText = value;
				RaisePropertyChanged(() => ProtocolText);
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

		private void SelectedDocumentChanged( IDocument document)
		{
			var stream = document.Content;
			// Rewinding makes ReadToEnd return the whole content, not just the part after an
			// earlier read.
			stream.Position = 0;

			// The text is decoded with code page 1251. Disposing the reader also closes
			// document.Content, so that stream can't be read again afterwards.
			using (var sr = new StreamReader(stream, Encoding.GetEncoding(1251)))
			{
				ProtocolText = sr.ReadToEnd();
			}

			UnsubscribeEvent();
		}
	}
}
