/*
 * Three WPF view models, each showing one XML document from a transaction that arrives through
 * PribevioShowTransactionEvent. Each one subscribes in its constructor. When the event arrives,
 * its handler reloads the document's content inside a unit-of-work scope, rewinds the stream and
 * reads it with a parser made for that document kind. It then writes the results into bindable
 * properties that raise change notifications, and finally unsubscribes. The error-notification and
 * report-accepted models turn parsed rows into adapter lists and offer a Download command for a
 * row's link. The server-confirmation model shows only a title, a date and an identifier.
 */
using LANBEREL.Pribevio.Module.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Parsers.XmlParser;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Repository.DAL;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.WPF;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.UnitOfWork;

// ReSharper disable once CheckNamespace
namespace LANBEREL.Pribevio.Module.Views
{
	/// <summary>
	/// Adds no members; it only gives the error-notification view model its own type that is also
	/// an ITransactionPanelItem.
	/// </summary>
	public interface IErrorNotificationViewModel : ITransactionPanelItem
	{

	}

	/// <summary>
	/// Shows an error notification: the table title and one IterationAdapter row per parsed
	/// iteration, with a Download command that opens a row's web link.
	/// </summary>
	class ErrorNotificationViewModel : WithCommandsViewModel, IErrorNotificationViewModel
    {
		#region Fields

		private bool _isBusy;
		private CancellationTokenSource _tokenSource;
		protected bool _canClose;
		/// <summary>
		/// Backing field for Iterations; it stays null until the first transaction has been parsed.
		/// </summary>
		protected List<IterationAdapter> _iterations;

		private readonly IPribevioUoWService _uowService;
		private readonly IPribevioDalFacade _dalFacade;
		private readonly IRegionManager _regionManager;
		private readonly IPribevioModuleEnvironment _moduleEnvironment;
		private readonly TaskFactory<Func<UIElement>> _taskFactory;

		/// <summary>
		/// Content stream of the reloaded document; it is kept in this field after parsing and is
		/// not disposed here.
		/// </summary>
		private Stream _documentContent;
		/// <summary>
		/// Stays null until SelectedDocumentChanged runs, which is why DateTransaction checks it.
		/// </summary>
		private ITransaction _transaction;
		private IEventAggregator _eventAggregator;
		private string _documentContentAsString;
		private string _documentTitle;
		private string _documentTableTitle;
		private string _documentFooter;

		private List<string> _firstIterationInfo;
		private List<string> _secondIterationInfo;
		private List<string> _thirdIterationInfo;

		#endregion

		#region Constructors

		public ErrorNotificationViewModel(
			IEventAggregator eventAggregator,
			IPribevioUoWService uowService,
			IPribevioDalFacade dalFacade,
			IRegionManager regionManager,
			IPribevioModuleEnvironment moduleEnvironment)
		{
			_tokenSource = new CancellationTokenSource();
			_taskFactory = new TaskFactory<Func<UIElement>>(
				_tokenSource.Token,
				TaskCreationOptions.AttachedToParent,
				TaskContinuationOptions.OnlyOnRanToCompletion,
				new CustomTaskScheduler(2, 2));

			_uowService = uowService;
			_dalFacade = dalFacade;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
			_moduleEnvironment = moduleEnvironment;

			_isBusy = false;

			// Both run after every dependency field is assigned, because the subscribed handler
			// and the command delegate read those fields.
			ConfigureEvent();
			ConfigureCommands();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Stores its value in _documentContentAsString. Like the other setters, it raises a change
		/// notification on every assignment, even when the value is unchanged.
		/// </summary>
		public string ReportIdentifier
		{
			get { return _documentContentAsString; }
			set
			{
				_documentContentAsString = value;
				RaisePropertyChanged(() => ReportIdentifier);
			}
		}

		/// <summary>
		/// Reads from the transaction set by SelectedDocumentChanged; before that event arrives
		/// it returns null.
		/// </summary>
		public string DateTransaction
		{
			get { return _transaction != null ? _transaction.CreateDateLocal : null; }
		}

		public List<IterationAdapter> Iterations
		{
			get { return _iterations; }
			set
			{
				_iterations = value;
				RaisePropertyChanged(() => Iterations);
			}
		}

		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		public bool CanCloseDialog
		{
			get { return _canClose; }
			private set
			{
				_canClose = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		public string ReportTitle
		{
			get { return _documentTitle; }
			set
			{
				_documentTitle = value;
				RaisePropertyChanged(() => ReportTitle);
			}
		}

		public string ReportTableTitle
		{
			get { return _documentTableTitle; }
			set
			{
				_documentTableTitle = value;
				RaisePropertyChanged(() => ReportTableTitle);
			}
		}

		public string ReportFooter
		{
			get { return _documentFooter; }
			set
			{
				_documentFooter = value;
				RaisePropertyChanged(() => ReportFooter);
			}
		}

		public List<string> ReportFirstIteration
		{
			get { return _firstIterationInfo; }
			set
			{
				_firstIterationInfo = value;
				RaisePropertyChanged(() => ReportFirstIteration);
			}
		}

		public List<string> ReportSecondIteration
		{
			get { return _secondIterationInfo; }
			set
			{
				_secondIterationInfo = value;
				RaisePropertyChanged(() => ReportSecondIteration);
			}
		}

		public List<string> ReportThirdIteration
		{
			get { return _thirdIterationInfo; }
			set
			{
				_thirdIterationInfo = value;
				RaisePropertyChanged(() => ReportThirdIteration);
			}
		}
		#endregion

		#region Methods

		#region Private Methods

		/// <summary>
		/// Registers SelectedDocumentChanged as the receiver of transaction events;
		/// UnsubscribeEvent removes the same method again.
		/// </summary>
		private void ConfigureEvent()
		{
			_eventAggregator.GetEvent<PribevioShowTransactionEvent>().Subscribe(SelectedDocumentChanged);
		}

		private void UnsubscribeEvent()
		{
			_eventAggregator.GetEvent<PribevioShowTransactionEvent>().Unsubscribe(SelectedDocumentChanged);
		}

		private void ConfigureCommands()
		{
			// Stored under the key Download in the command table inherited from
			// WithCommandsViewModel; the bound view passes the clicked row's IterationAdapter as
			// the command parameter.
			_commands["Download"] = new Microsoft.Practices.Prism.Commands.DelegateCommand<IterationAdapter>((adapter) => DownloadHandler(adapter));			
		}

		private void DownloadHandler(IterationAdapter adapter)
		{
			// A row with a null or empty ErrAction has no link, so the command does nothing for
			// it.
			if (!string.IsNullOrEmpty(adapter.ErrAction))
			{
				var uri = new Uri(adapter.ErrAction);
				// Only http and https addresses are opened; a file path or any other scheme is
				// ignored.
				if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
				{
					// ProcessStartInfo is given only the address, so it is handed to the shell,
					// which opens it in the program registered for that scheme, usually the
					// default browser.
					System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(uri.AbsoluteUri));
				}
			}
		}

		private void SelectedDocumentChanged(ITransaction transaction)
		{
			// The transaction is stored before the notification is raised, so the DateTransaction
			// getter returns the new transaction's date when the binding re-reads it.
			_transaction = transaction;
			RaisePropertyChanged(() => DateTransaction);


			IDocument document = transaction.MainDocument;
			// The reload runs inside a unit-of-work scope that is disposed right after the call,
			// and the returned document replaces the one taken from the transaction.
			using (_uowService.GetScope())
			{
				// Reload is asked to include the document content; the Content stream read next
				// comes from this reloaded document.
				document = _dalFacade.Repositories.DocumentRepository.Reload(document, _dalFacade.Includes.DocumentIncludesSet.LoadContent);
			}

			_documentContent = document.Content;
			// Rewinds the stream so the parser reads from the first byte, even if the stream was
			// read before.
			_documentContent.Position = 0;

			var parser = new ErrorNotificationXmlParser(_documentContent);

			ReportTableTitle = parser.GetTitle();
			// The title is set before the rows, and each setter raises its own notification.
			Iterations = GetIterationList(parser.GetIterationsInfos());

			// The handler unsubscribes after its first run, so this view model shows only the
			// first transaction published after construction; later PribevioShowTransactionEvent
			// messages do not reach it.
			UnsubscribeEvent();
		}

		/// <summary>
		/// Turns each parsed row into an adapter by position: 0 name, 1 status, 2 date, 3 error
		/// code, 4 description, 5 action link. A row with fewer than six entries throws
		/// ArgumentOutOfRangeException. An empty outer list gives an empty list, not null.
		/// </summary>
		private List<IterationAdapter> GetIterationList(List<List<string>> list)
		{
			List<IterationAdapter> adapters = new List<IterationAdapter>();

			foreach (List<string> info in list)
			{
				IterationAdapter adapter = new IterationAdapter();
				adapter.Name = info[0];
				adapter.Status = info[1];
				adapter.Date = info[2];
				adapter.ErrCode = info[3];
				adapter.ErrDEscription = info[4];
				adapter.ErrAction = info[5];

				adapters.Add(adapter);
			}

			return adapters;
		}

		#endregion

		#endregion
	}


	/// <summary>
	/// Shows a report-accepted document: its title, iteration rows like the error notification, and
	/// a history list. It offers the same Download command.
	/// </summary>
	class ReportAcceptViewModel : WithCommandsViewModel, IReportAcceptViewModel
	{
		#region Fields

		private bool _isBusy;
		private CancellationTokenSource _tokenSource;
		protected bool _canClose;
		protected List<IterationAdapter> _iterations;
		/// <summary>
		/// Backing field for History; each entry comes from one parsed history row.
		/// </summary>
		protected List<HistoryAdapter> _history;

		private readonly IPribevioUoWService _uowService;
		private readonly IPribevioDalFacade _dalFacade;
		private readonly IRegionManager _regionManager;
		private readonly IPribevioModuleEnvironment _moduleEnvironment;
		private readonly TaskFactory<Func<UIElement>> _taskFactory;

		private Stream _documentContent;
		private ITransaction _transaction;
		private IEventAggregator _eventAggregator;
		private string _reportTitle;
		#endregion

		#region Constructors

		public ReportAcceptViewModel(
			IEventAggregator eventAggregator,
			IPribevioUoWService uowService,
			IPribevioDalFacade dalFacade,
			IRegionManager regionManager,
			IPribevioModuleEnvironment moduleEnvironment)
		{
			_tokenSource = new CancellationTokenSource();
			_taskFactory = new TaskFactory<Func<UIElement>>(
				_tokenSource.Token,
				TaskCreationOptions.AttachedToParent,
				TaskContinuationOptions.OnlyOnRanToCompletion,
				new CustomTaskScheduler(2, 2));

			_uowService = uowService;
			_dalFacade = dalFacade;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
			_moduleEnvironment = moduleEnvironment;

			_isBusy = false;

			ConfigureEvent();
			ConfigureCommands();
		}
		#endregion

		#region Properties

		public List<IterationAdapter> Iterations
		{
			get { return _iterations; }
			set
			{
				_iterations = value;
				RaisePropertyChanged(() => Iterations);
			}
		}

		public List<HistoryAdapter> History
		{
			get { return _history; }
			set
			{
				_history = value;
				RaisePropertyChanged(() => History);
			}
		}

		public bool CanCloseDialog
		{
			get { return _canClose; }
			private set
			{
				_canClose = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		public string ReportTitle
		{
			get { return _reportTitle; }
			set
			{
				_reportTitle = value;
				RaisePropertyChanged(() => ReportTitle);
			}
		}

		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}
		#endregion

		#region Methods

		#region Private Methods
		private void ConfigureEvent()
		{
			_eventAggregator.GetEvent<PribevioShowTransactionEvent>().Subscribe(SelectedDocumentChanged);
		}

		private void UnsubscribeEvent()
		{
			_eventAggregator.GetEvent<PribevioShowTransactionEvent>().Unsubscribe(SelectedDocumentChanged);
		}

		private void ConfigureCommands()
		{
			// Same Download command as in the error-notification view model; only http and https
			// links open.
			_commands["Download"] = new Microsoft.Practices.Prism.Commands.DelegateCommand<IterationAdapter>((adapter) => DownloadHandler(adapter));
		}

		private void DownloadHandler(IterationAdapter adapter)
		{
			if (!string.IsNullOrEmpty(adapter.ErrAction))
			{
				var uri = new Uri(adapter.ErrAction);
				if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
				{
					System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(uri.AbsoluteUri));
				}
			}
		}

		/// <summary>
		/// Unlike the error-notification handler, this one raises no notification for the stored
		/// transaction, because this class exposes no property that reads it.
		/// </summary>
		private void SelectedDocumentChanged(ITransaction transaction)
		{
			_transaction = transaction;


			IDocument document = transaction.MainDocument;



			using (_uowService.GetScope())
			{
				document = _dalFacade.Repositories.DocumentRepository.Reload(document, _dalFacade.Includes.DocumentIncludesSet.LoadContent);
			}

			_documentContent = document.Content;
			_documentContent.Position = 0;

			// ReportAcceptedXmlParser reads the rewound stream; the title, iterations and
			// histories all come from this one parser instance.
			var parser = new ReportAcceptedXmlParser(_documentContent);

			ReportTitle = parser.GetTitle();
			Iterations = GetIterationList(parser.GetIterationsInfos());
			// History is filled after Iterations, so a failure while building iterations leaves
			// History unset.
			History = GetHistory(parser.GetHistoriesInfos());

			// Placed last, so an exception earlier in the handler skips it and the subscription
			// stays in place.
			UnsubscribeEvent();
		}

		/// <summary>
		/// Maps each parsed history row by position: 0 report id, 1 year, 2 quarter, 3 status, 4
		/// date. Every row needs at least five entries; an empty input gives an empty list.
		/// </summary>
		private List<HistoryAdapter> GetHistory(List<List<string>> list)
		{
			List<HistoryAdapter> historitesAdapters = new List<HistoryAdapter>();

			foreach (List<string> info in list)
			{
				HistoryAdapter adapter = new HistoryAdapter();
				adapter.ReportId = info[0];
				adapter.Year = info[1];
				adapter.Quarter = info[2];
				adapter.Status = info[3];
				adapter.Date = info[4];

				historitesAdapters.Add(adapter);
			}

			return historitesAdapters;
		}

		private List<IterationAdapter> GetIterationList(List<List<string>> list)
		{
			List<IterationAdapter> adapters = new List<IterationAdapter>();

			foreach (List<string> info in list)
			{
				IterationAdapter adapter = new IterationAdapter();
				adapter.Name = info[0];
				adapter.Status = info[1];
				adapter.Date = info[2];
				adapter.ErrCode = info[3];
				adapter.ErrDEscription = info[4];
				adapter.ErrAction = info[5];

				adapters.Add(adapter);
			}

			return adapters;
		}

		#endregion

		#endregion
	}

	/// <summary>
	/// Shows a server confirmation: its title, a date and an identifier. It registers no commands.
	/// </summary>
	public class ServerConfirmViewModel : WithCommandsViewModel, IServerConfirmViewModel
    {
		#region Fields

		private bool _isBusy;
		private CancellationTokenSource _tokenSource;
		protected bool _canClose;

		private readonly IPribevioUoWService _uowService;
		private readonly IPribevioDalFacade _dalFacade;
		private readonly IRegionManager _regionManager;
		private readonly IPribevioModuleEnvironment _moduleEnvironment;
		private readonly TaskFactory<Func<UIElement>> _taskFactory;

		private Stream _documentContent;
		private ITransaction _transaction;
		private IEventAggregator _eventAggregator;
		private string _documentTitle;
		private string _documentCreateDate;
		private string _documentIdentifier;

		#endregion

		#region Constructors

		public ServerConfirmViewModel(
			IEventAggregator eventAggregator,
			IPribevioUoWService uowService,
			IPribevioDalFacade dalFacade,
			IRegionManager regionManager,
			IPribevioModuleEnvironment moduleEnvironment)
		{
			_tokenSource = new CancellationTokenSource();
			_taskFactory = new TaskFactory<Func<UIElement>>(
				_tokenSource.Token,
				TaskCreationOptions.AttachedToParent,
				TaskContinuationOptions.OnlyOnRanToCompletion,
				new CustomTaskScheduler(2, 2));

			_uowService = uowService;
			_dalFacade = dalFacade;
			_regionManager = regionManager;
			_eventAggregator = eventAggregator;
			_moduleEnvironment = moduleEnvironment;

			_isBusy = false;

			// Only the event is configured here; this class builds no commands.
			ConfigureEvent();
		}
		#endregion

		#region Properties

		public string ReportTitle
		{
			get { return _documentTitle; }
			set
			{
				_documentTitle = value;
				RaisePropertyChanged(() => ReportTitle);
			}
		}

		public string ReportDate
		{
			get { return _documentCreateDate; }
			set
			{
				_documentCreateDate = value;
				RaisePropertyChanged(() => ReportDate);
			}
		}

		public string ReportIdentifier
		{
			get { return _documentIdentifier; }
			set
			{
				_documentIdentifier = value;
				RaisePropertyChanged(() => ReportIdentifier);
			}
		}

		public bool IsBusy
		{
			get { return _isBusy; }
			private set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		public bool CanCloseDialog
		{
			get { return _canClose; }
			private set
			{
				_canClose = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}
		#endregion

		#region Methods

		#region Private Methods

		private void ConfigureEvent()
		{
			_eventAggregator.GetEvent<PribevioShowTransactionEvent>().Subscribe(SelectedDocumentChanged);
		}

		private void UnsubscribeEvent()
		{
			_eventAggregator.GetEvent<PribevioShowTransactionEvent>().Unsubscribe(SelectedDocumentChanged);
		}

		private void SelectedDocumentChanged(ITransaction transaction)
		{
			_transaction = transaction;


			// Takes the first document of type Report instead of MainDocument. First throws
			// InvalidOperationException if the transaction has no Report document.
			IDocument document = transaction.Documents.First(d => d.Type == DocumentType.Report
			);


			using (_uowService.GetScope())
			{
				document = _dalFacade.Repositories.DocumentRepository.Reload(document, _dalFacade.Includes.DocumentIncludesSet.LoadContent);
			}

			_documentContent = document.Content;
			// Rewinds the stream before parsing, as in the other two handlers.
			_documentContent.Position = 0;

			var parser = new ServerConfirmXmlParser(_documentContent);

			ReportTitle = parser.GetTitle();

			var date = parser.GetDate();

			// Only null triggers the fallback; an empty string from the parser is shown as it is.
			if (date == null)
			{
				// The fallback uses the document's CreationDate: a two-digit day and month, a
				// four-digit year and 24-hour time. A colon in a .NET custom format is the current
				// culture's time separator.
				date = document.CreationDate.ToString("dd.MM.yyyy HH:mm:ss");
			}

			ReportDate = date;
			// The identifier is taken directly from the parser, with no fallback, so it may be
			// null.
			ReportIdentifier = parser.GetId();

			// Unsubscribes only after every property has been set; an exception above leaves this
			// view model still listening for transactions.
			UnsubscribeEvent();
		}
		#endregion

		#endregion
	}
}
