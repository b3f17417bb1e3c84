/*
 * Base for request letters to the PFR, which subclasses specialise by subject prefix, extra
 * subject parts, exchange marking, field validation and post-load handling. The constructor
 * subscribes to the opening event; its handler unsubscribes and calls Open, which sets CanEdit
 * from the mode, may load an existing letter's body and builds the commands. SaveExchange
 * validates, then inside one unit-of-work scope either builds a new letter exchange or rewrites
 * the body of the loaded one, and commits. Send saves first, then publishes a reporting event that
 * runs the express send activity under a progress view in a host dialog. _exchange, _connection
 * and _isChanged are shared by all these paths.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.DocFlow.Enums;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.LogicLayer.Enums;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Editor of a request letter to the PFR (EVD layout, pension assignment, concessional
    /// professions): the letter body with the person's SNILS and area code in its subject. It is
    /// filled by the CreateExchangeEvent published after navigation, saved as a letter exchange
    /// and sent through the express send activity.
    /// </summary>
    public abstract class PfrRequestLetterViewModel : WithCommandsViewModel
    {
        protected readonly IPfrUoWService _uowService;
        protected readonly IPfrDalFacade _dalFacade;
        private readonly IRegionManager _regionManager;
        private readonly IExchangeBuilderFactory _exchangeFactory;
        private readonly IDocumentInfoFactory _docInfoFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IPfrActivitiesSet _activities;
        private readonly IHostContentFactory _hostFactory;
        private readonly IPfrReportingStatisticRepository _reportingStatistic;
        private readonly ILoggerFacade _logger;

        /// <summary>
        /// Null until a letter is loaded or first saved; SaveExchange uses null to choose between
        /// creating and rewriting.
        /// </summary>
        private IDocumentExchange _exchange;
        private IConnection _connection;
        private string _bodyText;
        private string _snils;
        private string _areaCode;
        /// <summary>
        /// Set by every field setter and cleared after Open and after a successful save; Close asks
        /// for confirmation only while it is set and the letter is editable.
        /// </summary>
        protected bool _isChanged;

        protected PfrRequestLetterViewModel(IPfrUoWService uowService, IPfrDalFacade dalFacade, IRegionManager regionManager,
            IExchangeBuilderFactory exchangeFactory, IDocumentInfoFactory docInfoFactory, IEventAggregator eventAggregator,
            IPfrActivitiesSet activities, IHostContentFactory hostFactory, IPfrReportingStatisticRepository reportingStatistic,
            IViewModelErrorsInfo errorsInfo, ILoggerFacade logger)
        {
            _uowService = uowService;
            _dalFacade = dalFacade;
            _regionManager = regionManager;
            _exchangeFactory = exchangeFactory;
            _docInfoFactory = docInfoFactory;
            _eventAggregator = eventAggregator;
            _activities = activities;
            _hostFactory = hostFactory;
            _reportingStatistic = reportingStatistic;
            _logger = logger;
            Errorinfo = errorsInfo;
            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            ConfirmCloseDialog = new UserDialogRequest();
            // This is a virtual call from the constructor, so an override runs before the derived
            // constructor body and may rely only on the aggregator it is given.
            SubscribeOpenEvent(_eventAggregator);
        }

        /// <summary>
        /// Subscribes to the event that brings the connection and the letter to open.
        /// </summary>
        protected virtual void SubscribeOpenEvent(IEventAggregator eventAggregator)
        {
            eventAggregator.GetEvent<CreateExchangeEvent>().Subscribe(CreateExchangeHandle);
        }

        /// <summary>
        /// Start of the letter subject, e.g. "Макет_ЭВД".
        /// </summary>
        protected abstract string SubjectPrefix { get; }

        /// <summary>
        /// Marks the new exchange with the flag of its kind of request.
        /// </summary>
        protected abstract void MarkExchange(IDocumentExchange exchange);

        /// <summary>
        /// Runs the validators that the view model's interface declares on its fields.
        /// </summary>
        protected abstract ValidationResults ValidateFields();

        /// <summary>
        /// Subject of the letter: the prefix, the connection's registration number and the parts.
        /// </summary>
        protected virtual string BuildSubject(IConnection connection)
        {
            // Null or empty parts are dropped before joining, so no doubled separators appear. For
            // example, prefix "Макет_ЭВД", registration number "001", SNILS "123" and an empty
            // area code give "Макет_ЭВД_001_123".
            return string.Join("_", new[] { SubjectPrefix, connection.RegistrationNumber }.Concat(SubjectParts()).Where(p => !p.IsNullEmpty()));
        }

        /// <summary>
        /// Called after an existing letter has been read.
        /// </summary>
        protected virtual void OnFilled(IDocumentExchange exchange)
        {
        }

        /// <summary>
        /// Parts of the subject after the prefix.
        /// </summary>
        protected virtual IEnumerable<string> SubjectParts()
        {
            // The order sets the subject: SNILS comes before the area code.
            return new[] { Snils, AreaCode };
        }

        public IDocumentExchange Exchange { get { return _exchange; } }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }

        public UserDialogRequest ErrorDialog { get; private set; }

        public UserDialogRequest ConfirmCloseDialog { get; private set; }

        public IViewModelErrorsInfo Errorinfo { get; private set; }

        public bool KeepAlive { get { return false; } }

        public bool CanCloseDialog { get; private set; }

        public bool CanEdit { get; private set; }

        public string BodyText
        {
            get { return _bodyText; }
            // Any assignment counts as a change, even of the same text, including the assignment
            // FillFromExchange makes.
            set { _bodyText = value; _isChanged = true; RaisePropertyChanged(() => BodyText); }
        }

        public string Snils
        {
            get { return _snils; }
            // Editing the field removes the message that the last Validate put on it.
            set { _snils = value; _isChanged = true; Errorinfo[() => Snils] = null; RaisePropertyChanged(() => Snils); }
        }

        public string AreaCode
        {
            get { return _areaCode; }
            // As with Snils, a stale error is cleared as soon as the value is edited.
            set { _areaCode = value; _isChanged = true; Errorinfo[() => AreaCode] = null; RaisePropertyChanged(() => AreaCode); }
        }

        /// <summary>
        /// Error and the string indexer read Errorinfo, where Validate stores the messages by field
        /// key.
        /// </summary>
        public string Error { get { return Errorinfo.Error; } }

        public string this[string columnName] { get { return Errorinfo[columnName]; } }

        /// <summary>
        /// Navigation away is never blocked.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            continuationCallback(true);
        }

        /// <summary>
        /// Always false, so this instance is never reused as a navigation target.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return false;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Checks the fields; each failure is shown at its field.
        /// </summary>
        public bool Validate()
        {
            // Errors are cleared first so that fields fixed since the last check lose their old
            // messages.
            Errorinfo.Clear();
            var results = ValidateFields();
            foreach (var result in results)
            {
                // Each result's key names its field, so the message is attached there.
                Errorinfo[result.Key] = result.Message;
            }
            // Only these two properties are re-raised, so that their bindings re-read the indexer
            // and show the new messages.
            RaisePropertyChanged(() => Snils);
            RaisePropertyChanged(() => AreaCode);
            return results.IsValid;
        }

        private void ConfigureCommands()
        {
            Commands.Clear();
            Commands["CloseCommand"] = new DelegateCommand(Close);
            // Read-only letters get only CloseCommand.
            if (CanEdit)
            {
                // The three editing commands share CanSave, so they stay disabled while the body
                // is empty; the field rules are checked later, by Validate inside SaveExchange.
                Commands["SaveCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() => { SaveExchange(); }, CanSave));
                Commands["SaveAndCloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() => { if (SaveExchange()) { Close(); } }, CanSave));
                Commands["SendCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(Send, CanSave));
            }
            RaisePropertyChanged(() => Commands);
        }

        private bool CanSave()
        {
            // The body is null when no body document was found on load, which also keeps the
            // commands disabled.
            return !_bodyText.IsNullEmpty();
        }

        private void Close()
        {
            Action closeAction = () =>
            {
                CanCloseDialog = true;
                RaisePropertyChanged(() => CanCloseDialog);
            };
            // With unsaved edits, the dialog offers OK, which closes only if the save succeeds,
            // and Cancel, which closes and drops the edits.
            if (_isChanged && CanEdit)
            {
                ConfirmCloseDialog.Raise(
                    CommandInfo.GetInfo("utility:OKCommand", () => { if (SaveExchange()) { closeAction(); } }),
                    CommandInfo.GetInfo("utility:CancelCommand", closeAction));
            }
            else
            {
                closeAction();
            }
        }

        private void Send()
        {
            // Nothing is sent unless the letter was validated and stored; after a successful save
            // _isChanged is false, so the Close triggered below happens without a prompt.
            if (!SaveExchange())
            {
                return;
            }
            var actions = new Dictionary<IActivity, Action>();
            // The dictionary holds only the express send activity, with no follow-up action.
            actions.Add(_activities.GetExpressSendActivity(_exchange, _connection), null);

            var host = _hostFactory.CreateHost();
            // Any property change of the host closes the editor.
            host.PropertyChanged += (s, e) => Close();
            // The host is shown first, then the progress view is navigated into its region, and
            // only then is the event published that starts the activity.
            DialogRequest.Raise(host);
            _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);
            _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Отправка письма",
                "Отправка письма прошла успешно", actions));
        }

        /// <summary>
        /// Saves the letter: a new one is built as a letter exchange with the body as its
        /// document, an existing one gets its body rewritten.
        /// </summary>
        public bool SaveExchange()
        {
            // Validation runs before any scope opens; a failure only marks the fields.
            if (!Validate())
            {
                return false;
            }
            try
            {
                var isNew = _exchange == null;
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ConfigFromWebConfig))
                {
                    // When the repository reports that the stored exchange changed in another
                    // session, saving stops; the return leaves the scope without Commit.
                    if (!isNew && _dalFacade.Repositories.ExchangeRepository.SessionIsChanged(_exchange))
                    {
                        ErrorDialog.Raise("Сохранение документа невозможно. Документ был изменен другим пользователем.");
                        return false;
                    }
                    // The subject is built once and used both by the builder and as the body's
                    // theme.
                    var subject = BuildSubject(_connection);
                    if (isNew)
                    {
                        // The body is stored as Windows-1251 bytes, matching the decoding in
                        // FillFromExchange, under a random name of 32 lowercase hex digits plus
                        // ".bin".
                        var bodyDoc = _docInfoFactory.CreateDocumentInfo(
                            Encodings.Windows1251.GetBytes(BodyText),
                            PFRDocumentType.OPFR_MAIL_BODY,
                            false,
                            string.Empty,
                            string.Empty,
                            Guid.NewGuid().ToString("N").ToLower() + ".bin",
                            false,
                            string.Empty,
                            string.Empty);
                        // The year is the current calendar year as text.
                        bodyDoc.Year = DateTime.Now.Year.ToString();

                        // The package version is taken from the connection's main PFR department.
                        var builder = _exchangeFactory.GetBuilder(_connection, ExchangeType.Letter, _connection.MainPfrDepartment.PackageVersion);
                        builder.Subject = subject;
                        _exchange = builder.CreateExchange(new[] { bodyDoc });
                        _exchange.MainDocument.Theme = subject;
                        // The subclass marks the exchange after it is created and before it is
                        // saved.
                        MarkExchange(_exchange);
                    }
                    else
                    {
                        var body = _exchange.Transactions.First().MainDocument;
                        // Truncated before writing so a shorter body leaves no old bytes behind;
                        // for example, a 500-byte old body overwritten with 300 bytes would
                        // otherwise keep its last 200.
                        body.Content.SetLength(0);
                        body.Content.WriteData(Encodings.Windows1251.GetBytes(BodyText));
                        // Rewound so that later reads start at the beginning.
                        body.Content.Position = 0;
                        body.Theme = subject;
                    }
                    // Every save stamps a new session identifier on the exchange before it is
                    // stored.
                    _exchange.SessionIdentifier = Guid.NewGuid().ToString();
                    _dalFacade.Repositories.ExchangeRepository.Save(_exchange);
                    scope.Commit();
                }
                // The created-letter counter rises once per new letter, and only after the commit.
                if (isNew)
                {
                    _reportingStatistic.IncrementCounter(_connection.Company, CounterType.MailCreated);
                }
                // Reached only on success, so a failed save keeps the unsaved-changes prompt.
                _isChanged = false;
                return true;
            }
            catch (Exception ex)
            {
                // The short message is shown and the full message is logged at low priority, then
                // false is returned.
                ErrorDialog.Raise(ex.Message);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
            }
            return false;
        }

        private void CreateExchangeHandle(CreateExchangeEventArgs arg)
        {
            // Unsubscribing first means only the first published event opens this editor.
            _eventAggregator.GetEvent<CreateExchangeEvent>().Unsubscribe(CreateExchangeHandle);
            Open(arg.ViewMode, arg.CopiedExchange, arg.Connection);
        }

        /// <summary>
        /// Opens the letter: a new one in Edit and Create modes, the given one in View, Copy and
        /// AddVersion modes.
        /// </summary>
        protected void Open(ViewMode mode, IDocumentExchange exchange, IConnection connection)
        {
            _connection = connection;
            switch (mode)
            {
                case ViewMode.Edit:
                case ViewMode.Create:
                    CanEdit = true;
                    break;
                case ViewMode.View:
                    CanEdit = false;
                    FillFromExchange(exchange);
                    break;
                case ViewMode.Copy:
                case ViewMode.AddVersion:
                    CanEdit = true;
                    FillFromExchange(exchange);
                    break;
                // Any other mode, such as Observation, throws with the mode in the message.
                default:
                    throw new Exception(string.Format("Неизвестный режим открытия {0}", mode));
            }
            RaisePropertyChanged(() => CanEdit);
            ConfigureCommands();
            // Reset last because FillFromExchange assigns BodyText, which marks the letter as
            // changed.
            _isChanged = false;
        }

        private void FillFromExchange(IDocumentExchange exchange)
        {
            // The reload, the body read and OnFilled all run inside one read-only scope.
            using (_uowService.GetReadonlyScope())
            {
                _exchange = _dalFacade.Repositories.ExchangeRepository.Reload(exchange);
                // The body is the first document of type OPFR_MAIL_BODY in the first transaction;
                // when there is none, BodyText keeps its previous value.
                var body = _exchange.Transactions.First().Documents.FirstOrDefault(d => d.DocumentType == PFRDocumentType.OPFR_MAIL_BODY);
                if (body != null)
                {
                    BodyText = Encoding.GetEncoding(1251).GetString(body.Content.ReadAllBytes());
                }
                OnFilled(_exchange);
            }
        }
    }
}
