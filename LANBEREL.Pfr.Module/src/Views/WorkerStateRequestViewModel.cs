/*
 * Edits a letter made of a body text and Excel attachments, sent as a worker state request over a
 * connection. Nothing is set up until the first CreateExchangeEvent arrives: it supplies the
 * connection and view mode, View and Copy load an existing exchange, and the command set is then
 * built from CanEdit. Saving either rewrites the body and attachments of the loaded exchange's
 * first transaction or builds a new letter exchange. Either way it stamps a fresh session
 * identifier and saves inside a unit-of-work scope. Send saves and then runs an express-send
 * activity in a hosted progress view, and Close returns to the reporting screen. _isChanged tracks
 * unsaved edits across all these paths.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.DocFlow.Enums;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.LogicLayer.Enums;
using LANBEREL.Pfr.LogicLayer.Mail;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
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
using LANBEREL.Utility.Services;
using LANBEREL.Utility.WPF.Commands;

namespace LANBEREL.Pfr.Module.Views
{
    internal class WorkerStateRequestViewModel : WithCommandsViewModel, IWorkerStateRequestViewModel
    {
        private readonly IPfrDalFacade _dalFacade;
        private readonly IExchangeBuilderFactory _exchangeFactory;
        private readonly IDocumentInfoFactory _docInfoFactory;
        private readonly IRegionManager _regionManager;
        private readonly IPfrUoWService _syridexUowService;
        private readonly IMailExchangeLockRepository _mailLockService;
        private readonly IMailClientFactory _mailClientFactory;
        private readonly IPfrFormDetectService _formDetectService;
        private readonly IHostContentFactory _hostFactory;
        private readonly IEventAggregator _eventAggregator;
        private readonly IPfrReportingStatisticRepository _reportingStatistic;
        private readonly IPrintFacade _printFacade;
        private readonly IDocumentInfoWrapperFactory _docInfoWrapperFactory;
        private readonly IExchangeStatusService _exchangeStatusService;
        private readonly IPfrActivitiesSet _syridexActivities;
        private readonly ILoggerFacade _logger;
        private readonly IDialogService _dialogService;

        /// <summary>
        /// Письмо, если редактируем
        /// </summary>
        private IDocumentExchange _exchange;

        /// <summary>
        /// Приаттаченные документы
        /// </summary>
        public ObservableCollection<IDocumentInfo> Attachments { get; }

        /// <summary>
        /// признак того, что вложения были изменены
        /// </summary>
        private bool _isChanged;

        /// <summary>
        /// Тело письма
        /// </summary>
        private string _bodyText;

        /// <summary>
        /// Отправитель
        /// </summary>
        private IConnection _connection;

        /// <summary>
        /// Raised by Send with the progress host, so the host is shown as a dialog.
        /// </summary>
        public CanCloseUserDialogRequestt DialogRequest { get; }

        /// <summary>
        /// Shows save failures, including the concurrent-change message from SaveExchange.
        /// </summary>
        public UserDialogRequest ErrorDialog { get; }

        /// <summary>
        /// Запрос на подтверждение закрытия, если есть изменения
        /// </summary>
        public UserDialogRequest ConfirmCloseDialog { get; }

        public WorkerStateRequestViewModel(IPfrUoWService syridexUowService, IPfrDalFacade dalFacade, IRegionManager regionManager,
            IExchangeBuilderFactory exchangeFactory, IDocumentInfoFactory docInfoFactory, IMailExchangeLockRepository mailLockService, IMailClientFactory mailClientFactory,
            IHostContentFactory hostFactory, IPfrFormDetectService formDetectService, IEventAggregator eventAggregator, IPfrActivitiesSet syridexActivities, IPfrReportingStatisticRepository reportingStatistic,
            IPrintFacade printFacade, IDocumentInfoWrapperFactory docInfoWrapperFactory, IExchangeStatusService exchangeStatusService, ILoggerFacade logger, IDialogService dialogService)
        {
            _syridexUowService = syridexUowService;
            _dalFacade = dalFacade;
            _regionManager = regionManager;
            _exchangeFactory = exchangeFactory;
            _docInfoFactory = docInfoFactory;
            _mailLockService = mailLockService;
            _formDetectService = formDetectService;
            _mailClientFactory = mailClientFactory;
            _eventAggregator = eventAggregator;
            _hostFactory = hostFactory;
            _syridexActivities = syridexActivities;
            _reportingStatistic = reportingStatistic;
            _printFacade = printFacade;
            _docInfoWrapperFactory = docInfoWrapperFactory;
            _exchangeStatusService = exchangeStatusService;
            _logger = logger;
            _dialogService = dialogService;
            // Starts empty; FillFromExchange or AddAttachmentHandle fill it, and SaveExchange
            // writes every entry as an attachment document.
            Attachments = new ObservableCollection<IDocumentInfo>();

            DialogRequest = new CanCloseUserDialogRequestt();
            ErrorDialog = new UserDialogRequest();
            ConfirmCloseDialog = new UserDialogRequest();
            // Subscribing in the constructor lets the opening screen configure this instance by
            // publishing CreateExchangeEvent after it is created.
            SubscribeEvents();
        }

        public bool KeepAlive
        {
            get { return false; }
        }

        /// <summary>
        /// То, что нужно для закрытия диалога
        /// </summary>
        public bool CanCloseDialog { get; private set; }

        public string BodyText
        {
            get { return _bodyText; }
            set
            {
                // Any assignment counts as an edit, including the one FillFromExchange makes while
                // loading; CreateExchangeHandle clears the flag afterwards.
                _bodyText = value;
                RaisePropertyChanged(() => BodyText);
                _isChanged = true;
            }
        }

        /// <summary>
        /// Set once in CreateExchangeHandle; View mode leaves it false, so only the close command
        /// is registered.
        /// </summary>
        public bool CanEdit { get; private set; }

        private void ConfigureCommands()
        {
            // Clearing first means a read-only configuration keeps none of the editing commands.
            Commands.Clear();
            Commands["CloseCommand"] = new DelegateCommand(Close);
            if (CanEdit)
            {
                Commands["AddAttachmentCommand"] = new DelegateCommand(AddAttachmentHandle);
                Commands["DeleteAttachmentCommand"] = new DelegateCommand<IDocumentInfo>(DeleteAttachmentHandle);
                // Save, Save and close, and Send share CanSave, so none is enabled while
                // IsNullEmpty holds for the body text.
                Commands["SaveCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() => { SaveExchange(); }, CanSave));
                Commands["SaveAndCloseCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(() =>
                {
                    // Closes only when the save succeeded, so a failed save keeps the editor open
                    // with its error dialog.
                    if (SaveExchange()) { Close(); }
                }, CanSave));
                Commands["SendCommand"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(Send, CanSave));
            }
            RaisePropertyChanged(() => Commands);
        }

        private bool CanSave()
        {
            return !_bodyText.IsNullEmpty();
        }

        private void Close()
        {
            // Publishes navigation back to the Statutory reporting part, then sets CanCloseDialog
            // and raises its change so the bound view can close.
            Action closeAction = () =>
                {
                    _eventAggregator.GetEvent<NavigateToReportingRequestedEvent>().Publish(new NavigateToReportingRequestedArgs()
                    {
                        State = ReportingPartsNames.Statutory
                    });
                    CanCloseDialog = true;
                    RaisePropertyChanged(() => CanCloseDialog);
                };
            if (_isChanged)
            {
                // OK saves and closes only if the save succeeds; Cancel closes and drops the
                // unsaved edits.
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
            // The activity needs a persisted exchange, so nothing is sent when the save fails.
            if (SaveExchange())
            {
                var expressSendActivity = _syridexActivities.GetExpressSendActivity(_exchange, _connection);

                var actions = new Dictionary<IActivity, Action>();
                // The activity maps to a null follow-up action, so nothing extra runs after it
                // finishes.
                actions.Add(expressSendActivity, null);

                var host = _hostFactory.CreateHost();
                // Any property change on the host closes the editor. After a successful save
                // _isChanged is false, so Close skips the confirmation.
                host.PropertyChanged += (s, e) =>
                {
                    Close();
                };
                DialogRequest.Raise(host);
                // Loads the progress view into the host's region before the activity run is
                // published, so the run's reporting has a view to show in.
                _regionManager.RequestNavigate(host.RegionName, CommonViewNames.ProgressReportView);

                _eventAggregator.GetEvent<ActivityRunReportingEvent>().Publish(new ActivityRunReportingEventArg("Отправка письма",
                                "Отправка письма прошла успешно", actions));
            }
        }

        /// <summary>
        /// Сохранить письмо
        /// </summary>
        /// <returns>true - если успешно, false - в случае ошибки</returns>
        private bool SaveExchange()
        {
            try
            {
                // Decided before the scope opens. After the first save of a new letter _exchange
                // is set, so later saves take the update path. In Copy mode _exchange is the
                // reloaded exchange, so saves also take that path.
                var isNew = _exchange == null;
                using (var scope = _syridexUowService.GetScope(UnitOfWorkScopeTransactionOptions.ConfigFromWebConfig))//транзакция на случай генерации подписи для письма
                {
                    // Each save writes a new SessionIdentifier. If the stored session no longer
                    // matches the loaded exchange, another user saved in between, and saving is
                    // refused.
                    if (!isNew && _dalFacade.Repositories.ExchangeRepository.SessionIsChanged(_exchange))
                    {
                        ErrorDialog.Raise("Сохранение документа невозможно. Документ был изменен другим пользователем.");
                        return false;
                    }
                    if (!isNew)
                    {
                        //сохраняем группу вложений
                        //перезаписываем все вложения-документы
                        var trans = _exchange.Transactions.First();
                        // Drops every stored attachment document and keeps the body and other
                        // documents. Attachments then becomes the complete attachment set, which
                        // is how a deletion reaches the database.
                        trans.Documents = trans.Documents
                            .Where(d => d.DocumentType != PFRDocumentType.OPFR_MAIL_ATTACHMENT)
                            .ToArray();
                        foreach (var attach in Attachments)
                        {
                            // The returned document is not added to trans.Documents here; it is
                            // only given its types and content.
                            var doc = attach.CreateDocument(_dalFacade, trans, _connection);
                            doc.ExchangeDocType = DocumentType.LetterAttachment;
                            doc.DocumentType = PFRDocumentType.OPFR_MAIL_ATTACHMENT;
                            doc.ClearContent();
                            // Rewinding before the copy makes the whole stream copy even if it was
                            // read before. Rewinding after leaves it readable for the next save.
                            attach.DocumentContent.Position = 0;
                            attach.DocumentContent.StreamCopyTo(doc.Content);
                            attach.DocumentContent.Position = 0;
                            doc.Content.Position = 0;
                        }
                        //сохраняем само письмо, как документ
                        trans.MainDocument.Content.SetLength(0);
                        // Windows-1251 here matches code page 1251 used by FillFromExchange to
                        // decode the body.
                        trans.MainDocument.Content.WriteData(Encodings.Windows1251.GetBytes(BodyText));
                        trans.MainDocument.Content.Position = 0;
                    }
                    else
                    {
                        //новое письмо - из шаблона
                        var theme = $"Запрос_пенс_предпенс_{_connection.RegistrationNumber}__{Guid.NewGuid()}";

                        //подготовка данных
                        var docsInfo = Attachments.ToList();
                        // The body travels as one more document with a random 32-character
                        // lowercase hex name plus ".bin", next to the attachments.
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
                        // Stamped with the current year as a string.
                        bodyDoc.Year = DateTime.Now.Year.ToString();
                        docsInfo.Add(bodyDoc);

                        //создаём письмо
                        var builder = _exchangeFactory.GetBuilder(_connection, ExchangeType.Letter, _connection.MainPfrDepartment.PackageVersion);
                        builder.Subject = theme;
                        // The letter kind entry and IsWorkerStateRequest below mark this exchange
                        // as a worker state request rather than an ordinary letter.
                        builder.AdditionalInfo.Add(AdditionalDocFlowParams.PFRLetterKind, PFRLetterKind.WorkerStateRequest);
                        _exchange = builder.CreateExchange(docsInfo.ToArray());
                        _exchange.MainDocument.Theme = theme;
                        _exchange.IsWorkerStateRequest = true;
                    }
                    // A new identifier on every save invalidates other editors' copies through the
                    // SessionIsChanged check.
                    _exchange.SessionIdentifier = Guid.NewGuid().ToString();

                    _dalFacade.Repositories.ExchangeRepository.Save(_exchange);
                    // Without the commit nothing inside the scope is kept. An exception before it
                    // skips the commit and lands in the catch.
                    scope.Commit();
                }

                if (isNew)
                {
                    // Counted only for letters created by this save and only after the commit, so
                    // edits and failed saves do not count.
                    _reportingStatistic.IncrementCounter(_connection.Company, CounterType.MailCreated);
                }
                // Cleared only on success, so a failed save still triggers the confirmation on
                // Close.
                _isChanged = false;
                return true;
            }
            catch (Exception ex)
            {
                // The user sees the short message, while the log gets the full message at low
                // priority. Returning false stops Save and close, Send and the OK branch of Close.
                ErrorDialog.Raise(ex.Message);
                _logger.Log(ex.FullMessage(), Category.Exception, Priority.Low);
            }
            return false;
        }

        private void AddAttachmentHandle()
        {
            // Only Excel files are offered. First carries the dialog result and Second the chosen
            // path.
            var selectResult = _dialogService.ExecuteSelectFileDialog("Файлы Excel|*.xls;*.xlsx");
            if (selectResult.First == DialogResult.OK)
            {
                // Each pick is appended, even if that file is already in the list.
                Attachments.Add(_docInfoFactory.CreateDocumentInfo(selectResult.Second, PFRDocumentType.OPFR_MAIL_ATTACHMENT));//создаём объект по пути к файлу
                _isChanged = true;
            }
        }

        private void DeleteAttachmentHandle(IDocumentInfo attach)
        {
            // Only the in-memory list changes. The stored document disappears at the next save,
            // when all attachment documents are rewritten.
            Attachments.Remove(attach);
            //это означает, что в БД удаления не будет, просто вложение не сохраняем как часть письма
            _isChanged = true;
        }

        private void SubscribeEvents()
        {
            _eventAggregator.GetEvent<CreateExchangeEvent>().Subscribe(CreateExchangeHandle);
        }

        private void CreateExchangeHandle(CreateExchangeEventArgs arg)
        {
            // Unsubscribing first means only the first event after construction configures this
            // instance.
            _eventAggregator.GetEvent<CreateExchangeEvent>().Unsubscribe(CreateExchangeHandle);
            _connection = arg.Connection;
            switch (arg.ViewMode)
            {
                // Edit, and Create/Created as the report and request parameters screens open it,
                // start an empty new letter, with _exchange left null.
                case ViewMode.Create:
                case ViewMode.Created:
                case ViewMode.Edit:
                    CanEdit = true;
                    break;
                case ViewMode.View:
                    CanEdit = false;
                    FillFromExchange(arg.CopiedExchange);
                    break;
                case ViewMode.Copy:
                    CanEdit = true;
                    FillFromExchange(arg.CopiedExchange);
                    break;
                default:
                    // An unknown mode aborts setup before CanEdit is raised or any command is
                    // registered.
                    throw new Exception($"Неизвестный режим открытия {arg.ViewMode}");
            }
            RaisePropertyChanged(() => CanEdit);
            ConfigureCommands();
            // Loading sets BodyText, which marks the editor changed, so the flag is cleared here;
            // closing right after opening needs no confirmation.
            _isChanged = false;
        }

        private void FillFromExchange(IDocumentExchange exchange)
        {
            // A read-only scope is enough because this only reads the exchange and its document
            // contents.
            using (var scope = _syridexUowService.GetReadonlyScope())
            {
                // Reload returns a fresh copy from the repository, and it becomes _exchange, whose
                // session identifier SaveExchange later checks.
                _exchange = _dalFacade.Repositories.ExchangeRepository.Reload(exchange);
                // Only the first transaction is read, matching the transaction SaveExchange
                // rewrites. Documents of other types are ignored.
                foreach (var doc in _exchange.Transactions.First().Documents)
                {
                    if (doc.DocumentType == PFRDocumentType.OPFR_MAIL_BODY)
                    {
                        // If several body documents exist, the last one read wins.
                        BodyText = Encoding.GetEncoding(1251).GetString(doc.Content.ReadAllBytes());
                    }
                    else if (doc.DocumentType == PFRDocumentType.OPFR_MAIL_ATTACHMENT)
                    {
                        // Each stored attachment is wrapped as an attachment info, so a later save
                        // rewrites it with the others.
                        Attachments.Add(_docInfoFactory.CreateDocumentInfo(doc, PFRDocumentType.OPFR_MAIL_ATTACHMENT));
                    }
                }   
            }
        }
    }
}
