/*
 * Composes, shows and sends a letter of the electronic exchange. A ViewMessageEvent fills the
 * model: it reloads the available, non-archived connections and sets view or edit mode. It then
 * either clears the fields for a new letter, or reloads the given document with its content and
 * attachments and reads the theme, the text and the names to sign from its serialized letter.
 * Adding or removing an attachment goes through Draft, which keeps one document in _document, so
 * the attachments and the letter that is sent belong to the same document. Send serializes the
 * form into that document and saves it in a unit-of-work scope, then runs the exchange and mail
 * activities and turns on view mode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.FormInfrastructure.NameCreators;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Letter = global::Edo.Repository.Xml.Format.LETTER;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Outgoing letter: the sender connection, the recipient, the theme, the text and the
    /// attachments. A letter shown in view mode is read-only; a draft opened for editing is the
    /// letter that is sent. Sending stores the letter, creates its exchange and sends the mail.
    /// </summary>
    public class SendMessageViewModel : WithCommandsViewModel, ISendMessageViewModel
    {
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;
        private readonly IEdoActivitiesSet _activitiesSet;
        private readonly ISerializationService _serializationService;
        private readonly IDocumentSummaryService _summaryService;
        private readonly IDialogService _dialogService;
        /// <summary>
        /// The letter document being composed or shown. OnViewMessage sets it, to null for a new
        /// letter, and Draft creates it on first need, so the attachments and Send work on one
        /// shared document.
        /// </summary>
        private IDocument _document;
        /// <summary>
        /// Starts as an empty array, so Connections is not null before the first ViewMessageEvent.
        /// </summary>
        private IEnumerable<IConnection> _connections = new IConnection[0];
        private IConnection _selectedConnection;
        private IContractingParty _selectedContractingParty;
        private string _letterBody;
        private string _letterTheme;
        private int _currentPageNumber = 1;
        private int _totalItemsCount;
        private int _itemsPerPage = 10;
        private bool _isViewMode;

        public SendMessageViewModel(IEventAggregator eventAggregator, IEdoDalFacade dalFacade, IEdoUoWService uowService,
            IEdoActivitiesSet activitiesSet, ISerializationService serializationService, IDocumentSummaryService summaryService,
            IDialogService dialogService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _activitiesSet = activitiesSet;
            _serializationService = serializationService;
            _summaryService = summaryService;
            _dialogService = dialogService;
            Attachments = new ObservableCollection<IAttachmentAdapter>();
            UserRequest = new CanCloseUserDialogRequestt();
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            ErrorWithUrlDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            CancellationDialog = new UserDialogRequest();
            // Each ViewMessageEvent resets the screen for a new or opened letter; see
            // OnViewMessage.
            eventAggregator.GetEvent<ViewMessageEvent>().Subscribe(OnViewMessage);
            // A contracting party published by this event replaces the current one, whatever the
            // mode.
            eventAggregator.GetEvent<SelectedContractingPartyMessageEvent>().Subscribe(p => SelectedContractingParty = p);
            // Asks for the contractor chooser for the selected connection, and the chosen party
            // comes back through ChooseAction. The command is disabled in view mode and when no
            // connection is selected.
            _commands["ChooseContractor"] = new DelegateCommand(
                () => eventAggregator.GetEvent<OpenChooseAgentHandler>().Publish(new OpenChooseAgentHandler
                {
                    DialogRequest = DialogRequest,
                    Connection = SelectedConnection,
                    ChooseAction = p => SelectedContractingParty = p
                }),
                () => !IsViewMode && SelectedConnection != null);
            // Sending needs both a connection and a contracting party, because Send reads
            // identifiers from both of them.
            _commands["Send"] = new DelegateCommand(() => Send(),
                () => !IsViewMode && SelectedConnection != null && SelectedContractingParty != null);
            // A null parameter makes AddAttachments ask the user for a folder.
            _commands["AddAttachments"] = new DelegateCommand<string>(AddAttachments, p => !IsViewMode);
            _commands["RemoveAttachment"] = new DelegateCommand<IAttachmentAdapter>(RemoveAttachment, a => !IsViewMode && a != null);
        }

        public ObservableCollection<IAttachmentAdapter> Attachments { get; private set; }

        public IEnumerable<IConnection> Connections
        {
            get { return _connections; }
            private set { _connections = value; RaisePropertyChanged("Connections"); }
        }

        public IConnection SelectedConnection
        {
            get { return _selectedConnection; }
            set
            {
                // ChooseContractor can run only when a connection is chosen, so its availability
                // is raised again after each change of connection.
                _selectedConnection = value;
                RaisePropertyChanged("SelectedConnection");
                (_commands["ChooseContractor"] as DelegateCommand)?.RaiseCanExecuteChanged();
            }
        }

        public IContractingParty SelectedContractingParty
        {
            get { return _selectedContractingParty; }
            private set
            {
                _selectedContractingParty = value;
                RaisePropertyChanged("SelectedContractingParty");
                // The adapter is derived from the party, so a notification is raised for it
                // together with the party.
                RaisePropertyChanged("SelectedContractingPartyAdapter");
            }
        }

        public ContractorAdapter SelectedContractingPartyAdapter
        {
            // A new adapter is built on each read; the value is null when no party is chosen.
            get { return SelectedContractingParty == null ? null : new ContractorAdapter(SelectedContractingParty); }
        }

        public string LetterBody
        {
            get { return _letterBody; }
            set { _letterBody = value; RaisePropertyChanged("LetterBody"); }
        }

        public string LetterTheme
        {
            get { return _letterTheme; }
            set { _letterTheme = value; RaisePropertyChanged("LetterTheme"); }
        }

        /// <summary>
        /// The paging values are only stored and announced for the view; nothing in this class
        /// reads them.
        /// </summary>
        public int CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set { _currentPageNumber = value; RaisePropertyChanged("CurrentPageNumber"); }
        }

        public int TotalItemsCount
        {
            get { return _totalItemsCount; }
            set { _totalItemsCount = value; RaisePropertyChanged("TotalItemsCount"); }
        }

        public int ItemsPerPage
        {
            get { return _itemsPerPage; }
            set { _itemsPerPage = value; RaisePropertyChanged("ItemsPerPage"); }
        }

        public CanCloseUserDialogRequestt UserRequest { get; private set; }

        public UserDialogRequest InfoDialog { get; private set; }

        public UserDialogRequest ErrorWithUrlDialog { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public UserDialogRequest ConfirmDialog { get; private set; }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest CancellationDialog { get; private set; }

        public bool IsViewMode
        {
            get { return _isViewMode; }
            // CanThemeAndText is derived from view mode, so both are raised.
            private set { _isViewMode = value; RaisePropertyChanged("IsViewMode"); RaisePropertyChanged("CanThemeAndText"); }
        }

        public double TotalCost
        {
            // Only AttachmentAdapter entries count toward the cost; any other IAttachmentAdapter
            // adds nothing.
            get { return Attachments.OfType<AttachmentAdapter>().Sum(a => a.Cost); }
        }

        public int CountSchFact
        {
            // Counts the attachments that are not flagged IsNotInvoice.
            get { return Attachments.Count(a => !a.IsNotInvoice); }
        }

        public int CountAttach
        {
            get { return Attachments.Count; }
        }

        public bool CanThemeAndText
        {
            get { return !IsViewMode; }
        }

        /// <summary>
        /// Always false here.
        /// </summary>
        public bool CanManualFixSellerDoc
        {
            get { return false; }
        }

        /// <summary>
        /// Stores the letter (the draft being edited, or a new one) of the selected connection to
        /// the selected contracting party with its attachments, the ones to sign named in it, then
        /// creates its exchange and sends the connection's mail, as the drafts list does.
        /// </summary>
        public IDocument Send()
        {
            // An attachment is named for signing only when it both needs a signature and may
            // request one. For example, with "a.xml" and "b.xml" marked and able to request, the
            // letter lists both names; with none, the signing block below is left null.
            var toSign = Attachments.Where(a => a.NeedSignature && a.CanRequestSignature)
                .Select(a => new Letter.СвТребОтвПодпТипНаПодпись { Имя = a.Name }).ToList();
            // The letter's file name as the program names a letter, and the version of its format
            // (1.03, the one its class holds) and its form code (0000001) that the receiving side reads.
            var letter = new Letter.Файл
            {
                ИдФайл = new LetterNameCreator().CreateFormName(new ParamsCatalog<FormNameCreateParams>(new Dictionary<FormNameCreateParams, object>
                {
                    { FormNameCreateParams.FormDate, DateTime.UtcNow },
                    { FormNameCreateParams.DocumentSenderId, SelectedConnection?.AbonentIdentifier },
                    { FormNameCreateParams.DocumentRecipientId, SelectedContractingParty?.AbonentIdentifier },
                    { FormNameCreateParams.DocumentFileName, Guid.NewGuid().ToString() }
                })),
                ВерсФорм = "1.03",
                Документ = new Letter.ФайлДокумент
                {
                    КНД = "0000001",
                    СвПисьм = new Letter.ФайлДокументСвПисьм
                    {
                        ТемаПисьма = LetterTheme,
                        ТекстПисьма = LetterBody,
                        СвТребОтвПодп = toSign.Any() ? new Letter.СвТребОтвПодпТип { НаПодпись = toSign } : null
                    }
                }
            };
            // Draft returns the document that the attachments were added to, or creates one now
            // with the current theme, connection and party.
            IDocument document = Draft();
            using (var scope = _uowService.GetScope())
            {
                // The name falls back to an empty string when there is no theme, while Description
                // keeps the null.
                document.Name = LetterTheme ?? string.Empty;
                // Its file name, as the receiving side names the letter and the package carries it.
                document.OriginalName = letter.ИдФайл + ".xml";
                document.Description = LetterTheme;
                document.Connection = SelectedConnection;
                document.AssociateContractingParty = SelectedContractingParty;
                // Every attachment is tagged with the identifiers of the sender connection and the
                // contractor. This reads both selections, which the Send command requires.
                foreach (var attachment in Attachments.Select(a => a.Attachment))
                {
                    attachment.ConnectionIdentifier = SelectedConnection.Identifier;
                    attachment.ContractorIdentifier = SelectedContractingParty.Identifier;
                }
                // Truncating first makes the stored content exactly the new serialized letter,
                // with no bytes left over from a longer earlier version.
                document.Content.SetLength(0);
                document.Content.WriteData(_serializationService.Serialize(letter, Encodings.Windows1251).ReadAllBytes());
                // The save is committed before the activities below run on the document.
                _dalFacade.Repositories.DocumentRepository.Save(document);
                scope.Commit();
            }
            // Each activity runs with a background progress report: first the exchange for the
            // document, then the mail of its connection.
            _activitiesSet.GetCreateGroupEchangeActivity(document).Run(new ProgressReportBackground());
            _activitiesSet.GetMailActivityBy(document.Connection, MailExchangeMode.Both, MailExchangeInitiator.User).Run(new ProgressReportBackground());
            // After sending, the letter becomes read-only.
            IsViewMode = true;
            return document;
        }

        /// <summary>
        /// The letter being composed: the draft opened, or a new one made on first need.
        /// </summary>
        private IDocument Draft()
        {
            // The document is created only once per letter. The chained calls configure it as a
            // Letter with the theme as name and description and the UTC date, and link it to the
            // connection and party chosen at that moment. Later changes of those selections are
            // applied by Send.
            return _document ?? (_document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                .Configure(LetterTheme ?? string.Empty, string.Empty, LetterTheme, DateTime.UtcNow, DocumentType.Letter, true)
                .AssociateWithConnection(SelectedConnection)
                .AssociateWithContractingParty(SelectedContractingParty)
                .Done());
        }

        /// <summary>
        /// Attaches each file of the folder through the import activity, typed as the summary
        /// service types an attachment (a file it doesn't know stays a plain attachment). With no
        /// folder given, the user picks one; nothing is added unless the dialog returns OK.
        /// </summary>
        private void AddAttachments(string folder)
        {
            if (folder == null)
            {
                var dialogResult = _dialogService.ExecuteSelectFolderDialog();
                if (dialogResult.First != System.Windows.Forms.DialogResult.OK)
                    return;
                folder = dialogResult.Second;
            }
            // The import activity calls the callback for each file with its stream and name. Each
            // file becomes an attachment of the draft, with the file name used as both of its
            // names.
            _activitiesSet.GetImportDocumentsActivity((stream, name) =>
            {
                var attachment = Draft().AddAttachment(name, name, string.Empty, DateTime.UtcNow, true);
                attachment.Content.WriteData(stream.ReadAllBytes());
                var type = _summaryService.GetAttachmentType(attachment);
                if (type != DocumentType.Unknown)
                    attachment.Type = type;
                // A new attachment starts unmarked for signing.
                Attachments.Add(new AttachmentAdapter(attachment, false));
            }, folder).Run(new ProgressReportBackground());
            // The counts and the cost are raised once, after the whole import.
            RaiseAttachmentsChanged();
        }

        /// <summary>
        /// Removes the attachment both from the draft document and from the list, then refreshes
        /// the counts. The command passes only a non-null adapter.
        /// </summary>
        private void RemoveAttachment(IAttachmentAdapter adapter)
        {
            Draft().DeleteAttachment(adapter.Attachment);
            Attachments.Remove(adapter);
            RaiseAttachmentsChanged();
        }

        /// <summary>
        /// The counts and the cost are computed from Attachments, so every change to that list has
        /// to be followed by this call.
        /// </summary>
        private void RaiseAttachmentsChanged()
        {
            RaisePropertyChanged("CountAttach");
            RaisePropertyChanged("CountSchFact");
            RaisePropertyChanged("TotalCost");
        }

        private void LoadConnections()
        {
            // The connections are read into a list inside the read-only scope, so the list is
            // complete before the scope closes.
            using (_uowService.GetReadonlyScope())
            {
                Connections = _dalFacade.Repositories.ConnectionRepository
                    .Query(new EdoConnectionQueryParam { IsAvailable = true, IsArchive = false })
                    .ToList();
            }
        }

        private void OnViewMessage(ViewMessageEvent arg)
        {
            // The connections are reloaded first, so the selection below is made from the current
            // list.
            LoadConnections();
            IsViewMode = arg.ViewMode == ViewMode.View;
            Attachments.Clear();
            // Replacing _document here drops any previous draft; a null document starts a new
            // letter.
            var document = _document = arg.Document;
            if (document == null)
            {
                LetterTheme = null;
                LetterBody = null;
                SelectedContractingParty = null;
                // A new letter defaults to the first connection, or to null when there is none.
                SelectedConnection = Connections.FirstOrDefault();
                RaiseAttachmentsChanged();
                return;
            }
            // The reload brings in the content and the attachments, which are read below.
            using (_uowService.GetReadonlyScope())
                document = _document = _dalFacade.Repositories.DocumentRepository.Reload(document,
                    _dalFacade.Includes.DocumentIncludesSet.IncludeContent.With(_dalFacade.Includes.DocumentIncludesSet.LoadAttachments));
            // The matching instance from Connections is preferred, so the selection is an item of
            // the list. When no item matches, the document's own connection is used.
            SelectedConnection = Connections.FirstOrDefault(c => c.Identifier == document.Connection?.Identifier) ?? document.Connection;
            SelectedContractingParty = document.AssociateContractingParty;
            // The letter's own text, and the attachments it asked to sign.
            document.Content.Position = 0;
            // The content is deserialized only for a Letter document with non-empty content.
            // Otherwise the theme falls back to the description and the body stays null.
            var letter = document.Type != DocumentType.Letter || document.Content.Length == 0 ? null : _serializationService.Deserialize<Letter.Файл>(document.Content)?.Документ?.СвПисьм;
            var toSign = letter?.СвТребОтвПодп?.НаПодпись ?? new List<Letter.СвТребОтвПодпТипНаПодпись>();
            LetterTheme = letter?.ТемаПисьма ?? document.Description;
            LetterBody = letter?.ТекстПисьма;
            // An attachment is marked for signing when its name is in the letter's list; for
            // example, an attachment named "a.xml" is marked when "a.xml" is listed.
            foreach (var attachment in document.Attachments)
                Attachments.Add(new AttachmentAdapter(attachment, toSign.Any(s => s.Имя == attachment.Name)));
            // The document opened from the list that isn't one of the letter's own attachments
            // (an invoice sent by itself), as the received message screen lists it.
            if (arg.SelectedAttachment != null)
                Attachments.Add(new AttachmentAdapter(arg.SelectedAttachment, false));
            RaiseAttachmentsChanged();
        }

        /// <summary>
        /// Every navigation request reuses this instance.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Navigation needs no work here; the content arrives through ViewMessageEvent.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
