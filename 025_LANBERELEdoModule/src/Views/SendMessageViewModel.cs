using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.Module.Events;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.FormInfrastructure;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Edo.Module.Views
{
    /// <summary>
    /// Outgoing letter: the sender connection, the recipient, the theme, the text and the
    /// attachments. A letter shown in view mode is read-only. Sending stores the letter and
    /// creates its exchange; the mail activities send it later.
    /// </summary>
    public class SendMessageViewModel : WithCommandsViewModel, ISendMessageViewModel
    {
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;
        private readonly IEdoActivitiesSet _activitiesSet;
        private readonly ISerializationService _serializationService;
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
            IEdoActivitiesSet activitiesSet, ISerializationService serializationService)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _activitiesSet = activitiesSet;
            _serializationService = serializationService;
            Attachments = new ObservableCollection<IAttachmentAdapter>();
            UserRequest = new CanCloseUserDialogRequestt();
            DialogRequest = new CanCloseUserDialogRequestt();
            InfoDialog = new UserDialogRequest();
            ErrorWithUrlDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            CancellationDialog = new UserDialogRequest();
            eventAggregator.GetEvent<ViewMessageEvent>().Subscribe(OnViewMessage);
            eventAggregator.GetEvent<SelectedContractingPartyMessageEvent>().Subscribe(p => SelectedContractingParty = p);
            _commands["ChooseContractor"] = new DelegateCommand(
                () => eventAggregator.GetEvent<OpenChooseAgentHandler>().Publish(new OpenChooseAgentHandler
                {
                    DialogRequest = DialogRequest,
                    ChooseAction = p => SelectedContractingParty = p
                }),
                () => !IsViewMode);
            _commands["Send"] = new DelegateCommand(() => Send(),
                () => !IsViewMode && SelectedConnection != null && SelectedContractingParty != null);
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
            set { _selectedConnection = value; RaisePropertyChanged("SelectedConnection"); }
        }

        public IContractingParty SelectedContractingParty
        {
            get { return _selectedContractingParty; }
            private set
            {
                _selectedContractingParty = value;
                RaisePropertyChanged("SelectedContractingParty");
                RaisePropertyChanged("SelectedContractingPartyAdapter");
            }
        }

        public ContractorAdapter SelectedContractingPartyAdapter
        {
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
            private set { _isViewMode = value; RaisePropertyChanged("IsViewMode"); RaisePropertyChanged("CanThemeAndText"); }
        }

        public double TotalCost
        {
            get { return 0d; }
        }

        public int CountSchFact
        {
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

        public bool CanManualFixSellerDoc
        {
            get { return false; }
        }

        /// <summary>
        /// Stores the letter of the selected connection to the selected contracting party and
        /// creates its exchange.
        /// </summary>
        public IDocument Send()
        {
            var letter = new global::Edo.Repository.Xml.Format.LETTER.Файл
            {
                Документ = new global::Edo.Repository.Xml.Format.LETTER.ФайлДокумент
                {
                    СвПисьм = new global::Edo.Repository.Xml.Format.LETTER.ФайлДокументСвПисьм
                    {
                        ТемаПисьма = LetterTheme,
                        ТекстПисьма = LetterBody
                    }
                }
            };
            IDocument document;
            using (var scope = _uowService.GetScope())
            {
                document = _dalFacade.Repositories.DocumentRepository.CreateNew()
                    .Configure(LetterTheme ?? string.Empty, string.Empty, LetterTheme, DateTime.UtcNow, DocumentType.Letter, true)
                    .AssociateWithConnection(SelectedConnection)
                    .AssociateWithContractingParty(SelectedContractingParty)
                    .Done();
                document.Content.WriteData(_serializationService.Serialize(letter, Encodings.Windows1251).ReadAllBytes());
                _dalFacade.Repositories.DocumentRepository.Save(document);
                scope.Commit();
            }
            _activitiesSet.GetCreateGroupEchangeActivity(document).Run(new ProgressReportBackground());
            IsViewMode = true;
            return document;
        }

        private void LoadConnections()
        {
            using (_uowService.GetReadonlyScope())
            {
                Connections = _dalFacade.Repositories.ConnectionRepository
                    .Query(new EdoConnectionQueryParam { IsAvailable = true, IsArchive = false })
                    .ToList();
            }
        }

        private void OnViewMessage(ViewMessageEvent arg)
        {
            LoadConnections();
            IsViewMode = arg.ViewMode == ViewMode.View;
            Attachments.Clear();
            var document = arg.Document;
            if (document == null)
            {
                LetterTheme = null;
                LetterBody = null;
                SelectedContractingParty = null;
                SelectedConnection = Connections.FirstOrDefault();
                return;
            }
            SelectedConnection = Connections.FirstOrDefault(c => c.Identifier == document.Connection?.Identifier) ?? document.Connection;
            SelectedContractingParty = document.AssociateContractingParty;
            LetterTheme = document.Description;
            RaisePropertyChanged("CountAttach");
            RaisePropertyChanged("CountSchFact");
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
