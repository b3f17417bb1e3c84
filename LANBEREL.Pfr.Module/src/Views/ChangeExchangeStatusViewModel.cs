/*
 * Backs the dialog that marks a PFR document exchange as accepted or rejected with a user comment.
 * Confirm stays unavailable until a comment is typed. When it runs, it reads the exchange from the
 * module environment and reloads it inside a unit-of-work scope. It then sets the status, finish
 * date and a history record, saves and commits. Afterwards it writes a user history entry. Only
 * when the status actually changed does it update the reporting statistics and publish
 * document-changed and counter-recalculation events. Cancel and Confirm both end by setting
 * CanCloseDialog.
 */
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Builders;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.FormInfrastructure.Forms;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.Module;
using LANBEREL.Pfr.Module.Views;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using System;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.PFR.Module.Views {
    /// <summary>
    /// Модель представления для окна смены статуса обмена 
    /// </summary>
    internal class ChangeExchangeStatusViewModel : WithCommandsViewModel, IChangeExchangeStatusViewModel {
        private IPfrReportingStatisticRepository _statistic;
        private bool _canClose;
        private string _commentText;
        private IPfrDalFacade _dalFacade;
        private IPfrModuleEnvironment _moduleEnvironment;
        private IPfrDalFacade _pfrDal;
        private IPfrUoWService _uowService;
        private IEventAggregator _eventAggregator;
        private IDocumentSummaryService _documentSummaryService;
        private readonly IUserHistoryService _userHistoryService;

        /// <summary>
        /// Конструктор модели
        /// </summary>
        /// <param name="statistic"></param>
        /// <param name="eventAggregator"></param>
        /// <param name="dalFacade">Фасад ДСЛ проекта ПФР</param>
        /// <param name="pfrDal">Фасад ДСЛ проекта ПФР</param>
        /// <param name="uowService">Единица работы для проекта ПФР</param>
        /// <param name="moduleEnvironment">Окружение модуля ПФР</param>
        /// <param name="documentSummaryService">Сервис-обертка доменной модели документа</param>
        /// <param name="userHistoryService">сервис истории изменений</param>
        public ChangeExchangeStatusViewModel(IPfrReportingStatisticRepository statistic, IEventAggregator eventAggregator,
            IPfrDalFacade dalFacade, IPfrDalFacade pfrDal, IPfrUoWService uowService,
            IPfrModuleEnvironment moduleEnvironment, IDocumentSummaryService documentSummaryService, IUserHistoryService userHistoryService) {
            _statistic = statistic;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _pfrDal = pfrDal;
            _uowService = uowService;
            _moduleEnvironment = moduleEnvironment;
            _documentSummaryService = documentSummaryService;
            _userHistoryService = userHistoryService;

            // Confirm applies Accepted unless IsAcceptedStatus is set to false before it runs;
            // this auto-property raises no change notification.
            IsAcceptedStatus = true;
            ConfigureCommands();
        }

        /// <summary>
        /// Текст комментария для истории обменов
        /// </summary>
        public string CommentText {
            get { return _commentText; }
            set {
                _commentText = value;
                RaisePropertyChanged(() => CommentText);
            }
        }

        /// <summary>
        /// В завимости от этого параметра будет установлен статус: Подтвержден/Отклонен
        /// </summary>
        public bool IsAcceptedStatus { get; set; }

        #region INotifyCanCloseChanged Members
        /// <summary>
        /// Свойство можно ли закрыть диалоговое окно
        /// </summary>
        public bool CanCloseDialog {
            get { return _canClose; }
            private set {
                _canClose = value;
                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        #endregion

        private void ConfigureCommands() {
            // Cancel can always run; Confirm's availability comes from CanHandleConfirm.
            _commands["Cancel"] = new DelegateCommand(HandleCancel, () => true);
            _commands["Confirm"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleConfirm, CanHandleConfirm));
        }

        /// <summary>
        /// Обработчик команды "Отмена"
        /// </summary>
        private void HandleCancel() {
            // Closing is signalled only through CanCloseDialog; nothing is saved here.
            CanCloseDialog = true;
        }

        /// <summary>
        /// Обработчик проверки CanExecute
        /// </summary>
        private bool CanHandleConfirm() {
            // Confirm is enabled only while CommentText.IsNullEmpty() is false, so a status change
            // has a comment to put into the history record.
            return !(CommentText.IsNullEmpty());
        }

        /// <summary>
        /// Обработчик команды "Подтвердить"
        /// </summary>
        private void HandleConfirm() {
            // The cast assumes the DetailedExchange parameter holds an IDocumentExchange.
            var docExchange = (IDocumentExchange)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.DetailedExchange);
            IConnection connection = null;
            
            //Предыдущее состояние обмена нужно для пересчета статистики
            DocumentExchangeStatus prevStatus = docExchange.Status;

            // Reload, edits, connection lookup and Save all run inside one scope, which is
            // committed before the user history, statistics and events are touched.
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.TransactionScopeNotRequired)) {
                // The edits apply to the reloaded entity, while prevStatus still comes from the
                // copy held by the module environment.
                docExchange = _dalFacade.Repositories.ExchangeRepository.Reload(docExchange);
                // FinishDate is stored in UTC, while the history record below is stamped with
                // local time.
                docExchange.FinishDate = DateTime.UtcNow;
                docExchange.Status = IsAcceptedStatus ? DocumentExchangeStatus.Accepted : DocumentExchangeStatus.Rejected;
                // Viewed is reset to false, and that same value is passed to the statistics update
                // below.
                docExchange.Viewed = false;
                docExchange.AddPfrHistoryRecord(DocumentExchangeHistoryAction.ChangeStatus, DateTime.Now, CommentText);
                // FirstOrDefault leaves connection null when no connection matches
                // RelatedConnectionIdentifier, and that null is what reaches
                // UpdateOnTransactionChanged.
                connection = _pfrDal.Repositories.ConnectionRepository
                    .Query(new PfrConnectionQueryParam { ConnectionIdentifiers = new Guid[] { docExchange.RelatedConnectionIdentifier } })
                    .FirstOrDefault();
                _dalFacade.Repositories.ExchangeRepository.Save(docExchange);
                scope.Commit();
            }
            // The user history entry is written even when the status did not change; it needs at
            // least one transaction, since First throws on an empty sequence.
            _userHistoryService.WriteHistory(UserActionType.DocumentExchangeProcessed,
                        String.Format("Id={0},ExchangeID={1},FileName={2}", docExchange.Identifier, docExchange.ExchangeID, 
                        docExchange.Transactions.First().MainDocument.FileName));
            // Example: prevStatus Rejected with IsAcceptedStatus true gives Accepted, so
            // statistics and events follow; confirming Accepted on an already accepted exchange
            // still saves it but skips them.
            if(prevStatus != docExchange.Status) {
                _statistic.UpdateOnTransactionChanged(connection, docExchange, docExchange.Viewed, prevStatus);
                // Listeners get a fresh summary of the first transaction's main document;
                // TreesCountersRecalsEvent is published with a null payload.
                _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(new DocumentChangedEventArg(_documentSummaryService.GetInfoAbout(docExchange.Transactions.First().MainDocument)));
                _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);
            }
            //закрываем форму смены статуса в любом случае
            HandleCancel();
        }
    }
}
