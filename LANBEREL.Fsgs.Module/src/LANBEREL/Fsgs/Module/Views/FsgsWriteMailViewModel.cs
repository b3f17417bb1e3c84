/*
 * View model of the dialog for writing or reading a letter to the statistics body. The letter to
 * show arrives through ViewLetterEvent. The subscription is made in the constructor and dropped on
 * navigating away, and each event fills Theme and Text from the document's content or from the
 * first letter document of a reloaded exchange. Send first stores the letter as a new document in
 * its own committed unit of work. It then opens a dialog host, navigates the progress view into
 * it, and publishes the express letter send activity. The dialog closes once CanCloseDialog turns
 * true, either from the Close command or after the progress view closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using FsgsDocumentType = LANBEREL.Fsgs.Repository.Enums.DocumentType;
using FsgsContentType = LANBEREL.Fsgs.Repository.Enums.ContentType;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// Writing or reading a letter to the statistics body. A letter's content is its theme on the
    /// first line and its text after it, in code page 1251. The letter comes with
    /// <see cref="ViewLetterEvent"/>: a document or an exchange to show, or a connection to write
    /// a new letter for.
    /// </summary>
    public class FsgsWriteMailViewModel : WithCommandsViewModel, IFsgsWriteMailViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IFsgsDalFacade _dalFacade;
        private readonly IFsgsUoWService _uowService;
        private readonly IFsgsActivitiesSet _activitiesSet;
        private readonly IRegionManager _regionManager;
        private readonly IHostContentFactory _hostFactory;
        /// <summary>
        /// Set by each ViewLetterEvent. Send cannot run while it is null.
        /// </summary>
        private IConnection _connection;
        private string _theme;
        private string _text;
        private bool _isReadOnly;
        private bool _canCloseDialog;

        public FsgsWriteMailViewModel(IEventAggregator eventAggregator, IFsgsDalFacade dalFacade, IFsgsUoWService uowService,
            IFsgsActivitiesSet activitiesSet, IRegionManager regionManager, IHostContentFactory hostFactory)
        {
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _activitiesSet = activitiesSet;
            _regionManager = regionManager;
            _hostFactory = hostFactory;
            ConfirmCloseDialog = new UserDialogRequest();
            DialogRequest = new CanCloseUserDialogRequestt();
            // Send is enabled only for an editable letter with a known connection and a non-empty
            // theme; the text may be empty.
            _commands["Send"] = new DelegateCommand(Send, () => !_isReadOnly && _connection != null && !string.IsNullOrEmpty(_theme));
            // Close does nothing but let the dialog close; no confirmation is raised here.
            _commands["Close"] = new DelegateCommand(() => CanCloseDialog = true);
            _eventAggregator.GetEvent<ViewLetterEvent>().Subscribe(OnViewLetter);
        }

        public UserDialogRequest ConfirmCloseDialog { get; private set; }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public string Theme
        {
            get { return _theme; }
            set
            {
                _theme = value;
                RaisePropertyChanged(() => Theme);
            }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                RaisePropertyChanged(() => Text);
            }
        }

        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            private set
            {
                _isReadOnly = value;
                RaisePropertyChanged(() => IsReadOnly);
            }
        }

        public bool CanCloseDialog
        {
            get { return _canCloseDialog; }
            private set
            {
                _canCloseDialog = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        public bool KeepAlive
        {
            // With KeepAlive false, Prism removes the view from its region when it is deactivated
            // instead of keeping it.
            get { return false; }
        }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Navigation away is never vetoed, even when an unsent letter has been typed.
            continuationCallback(true);
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning false makes Prism create a new view for each navigation rather than reuse
            // this one.
            return false;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Unsubscribing stops a closed dialog from reacting to letters meant for a later one.
            _eventAggregator.GetEvent<ViewLetterEvent>().Unsubscribe(OnViewLetter);
        }

        private void OnViewLetter(ViewLetterEventArgs args)
        {
            // ViewMode.View makes the letter read-only. An exchange in the arguments makes it
            // read-only as well, further down.
            IsReadOnly = args.ViewMode == ViewMode.View;
            var document = args.Document;
            _connection = args.Connection;
            if (args.Exchange != null)
            {
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ReadOnly))
                {
                    var includes = _dalFacade.Includes.DocumentExchangeIncludesSet;
                    // The exchange is reloaded with its transactions and their documents, so the
                    // connection and the document are read while the scope is open.
                    var exchange = _dalFacade.Repositories.ExchangeRepository.Reload(args.Exchange, includes.LoadTransactions.With(includes.LoadDocuments));
                    _connection = exchange.Connection;
                    var transaction = exchange.Transactions.FirstOrDefault();
                    // The first Letter or Mailing document of the first transaction is used. If
                    // there is none, the theme and text both end up null.
                    document = transaction != null ? transaction.Documents.FirstOrDefault(d => d.Type == FsgsDocumentType.Letter || d.Type == FsgsDocumentType.Mailing) : null;
                }
                IsReadOnly = true;
            }
            string theme = null;
            string text = null;
            if (document != null && document.Content != null)
            {
                // The stream is rewound before reading and again afterwards, so a later reader of
                // the same content also starts at its beginning.
                document.Content.Position = 0;
                var reader = new StreamReader(document.Content, Encodings.Windows1251);
                // The first line is the theme and the rest is the text, matching how Send writes
                // them. For example, "Q1" + newline + "body" reads as theme "Q1" and text "body".
                // Empty content gives a null theme and an empty text.
                theme = reader.ReadLine();
                text = reader.ReadToEnd();
                document.Content.Position = 0;
            }
            // Both values are always assigned, so a letter without content clears whatever the
            // previous letter showed.
            Theme = theme;
            Text = text;
        }

        /// <summary>
        /// Stores the letter as a document of the connection and sends it with the progress shown
        /// in a dialog.
        /// </summary>
        private void Send()
        {
            IDocument document;
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
            {
                // A new document of the current connection, dated now, is created inside a fresh
                // unit of work.
                document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                    .CreationDate(DateTime.Now)
                    .ForConnection(_connection)
                    .Done();
                document.Type = FsgsDocumentType.Letter;
                document.ContentType = FsgsContentType.Plain1251;
                document.Description = _theme;
                // The content is cleared before the bytes are written, so only this letter's bytes
                // are stored.
                document.ClearContent();
                // The theme, a newline and then the text, in code page 1251: the same layout
                // OnViewLetter reads back.
                var bytes = Encodings.Windows1251.GetBytes(_theme + Environment.NewLine + _text);
                document.Content.Write(bytes, 0, bytes.Length);
                _dalFacade.Repositories.DocumentRepository.Save(document);
                // Committed before the send starts, so the activity gets an already stored
                // document.
                scope.Commit();
            }

            var host = _hostFactory.CreateHost();
            // The host is raised as a dialog first, then the progress view is navigated into the
            // host's own region.
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
            var activities = new Dictionary<IActivity, Action>
            {
                { _activitiesSet.GetExpressLetterSendActivity(document, _theme, _connection), () => { } }
            };
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(
                new ActivityRunReportingEventArg("Отправка письма", "Письмо отправлено", activities)
                {
                    AfterProgressViewClosed = () => CanCloseDialog = true
                });
        }
    }
}
