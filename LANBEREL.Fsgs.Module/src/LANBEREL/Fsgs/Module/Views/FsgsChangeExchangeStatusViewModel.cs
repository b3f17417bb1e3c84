/*
 * A dialog that closes a document exchange by hand, marking it accepted or declined with a
 * required comment. Confirm reads the exchange from the module environment and reloads it inside a
 * unit-of-work scope. It then sets the exchange to Done with the chosen category, adds a history
 * record, saves and commits. After the commit it writes the user-action log, moves statistics
 * counters when the category changed, and publishes a document-changed event and a tree-counter
 * recalculation. Confirm and Cancel both end by setting CanCloseDialog and raising its change
 * notification.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.Module.Views
{
    internal class FsgsChangeExchangeStatusViewModel : WithCommandsViewModel, IFsgsChangeExchangeStatusViewModel
    {


        private readonly IFsgsReportingStatisticRepository _statistic;

        private readonly IEventAggregator _eventAggregator;

        private readonly IFsgsDalFacade _dalFacade;

        private readonly IFsgsUoWService _uowService;

        private readonly IFsgsModuleEnvironment _moduleEnvironment;

        private readonly LANBEREL.Fsgs.LogicLayer.Services.IDocumentSummaryService _documentSummaryService;



        // Логгирование действий пользователя
        private readonly IUserHistoryService _userHistoryService;

        public FsgsChangeExchangeStatusViewModel(IFsgsReportingStatisticRepository statistic,
                                                 IEventAggregator eventAggregator,
                                                 IFsgsDalFacade dalFacade,
                                                 IFsgsUoWService uowService,
                                                 IFsgsModuleEnvironment moduleEnvironment
                                                 , LANBEREL.Fsgs.LogicLayer.Services.IDocumentSummaryService documentSummaryService

                                                 , IUserHistoryService userHistoryService
            )
        {
            _statistic = statistic;
            _eventAggregator = eventAggregator;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _moduleEnvironment = moduleEnvironment;

            _documentSummaryService = documentSummaryService;

            _userHistoryService = userHistoryService;

            // The dialog opens with "accepted" preselected, so Confirm produces ReportAccepted
            // unless the user switches it.
            IsAcceptedStatus = true;
            ConfigureCommands();
        }

        public bool KeepAlive { get { return false; } }

        public bool CanCloseDialog { get; private set; }

        public string Comment { get; set; }

        public bool IsAcceptedStatus { get; set; }

        private void ConfigureCommands()
        {
            // Confirm can execute only while Comment holds text; the wrapper re-evaluates
            // CanHandleConfirm.
            _commands["Confirm"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleConfirm, CanHandleConfirm));
            _commands["Cancel"] = new DelegateCommand(HandleClose);
        }


        /// <summary>
        /// A null or empty comment keeps Confirm disabled; whitespace-only text still counts as a
        /// comment here.
        /// </summary>
        private bool CanHandleConfirm()
        {
            return Comment.IsNullEmpty().Not();
        }

        /// <summary>
        /// Назначить документу статус "Исполнен" или "Удалён"
        /// </summary>
        private void HandleConfirm()
        {
            // The exchange is placed in the module environment by whoever opened the dialog; the
            // cast fails if another type is stored under DetailedExchange.
            var exchange = (IDocumentExchange)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.DetailedExchange);

            // Category and status are captured before the reload and the changes below, so the
            // statistics update can tell what the exchange moved away from.
            var oldCategory = exchange.Category;
            var oldStatus = exchange.Status;

            // Inside a Required scope the exchange is reloaded from the repository, so the edits
            // below are applied to the stored state rather than the copy from the environment;
            // Commit is what makes Save permanent.
            using (var uowScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
            {
                // Обновление подробной информации о документе
                exchange = _dalFacade.Repositories.ExchangeRepository.Reload(exchange);

                exchange.FinishDate = DateTime.UtcNow;
                exchange.Status = TORDALOR.FSGS.DAL.Enums.DocumentExchangeStatus.Done;
                // IsAcceptedStatus true gives ReportAccepted and false gives ReportDeclined; the
                // status is Done either way.
                exchange.Category = IsAcceptedStatus ? DocumentExchangeCategory.ReportAccepted : DocumentExchangeCategory.ReportDeclined;
                exchange.Comment = Comment;
                // Viewed is reset so the changed exchange shows up as unread.
                exchange.Viewed = false;
                // The history record uses local time, while FinishDate above uses UTC.
                exchange.AddHistoryRecord(DocumentHistoryAction.ChangeState, DateTime.Now, Comment);

                _dalFacade.Repositories.ExchangeRepository.Save(exchange);
                uowScope.Commit();
            }

            // Runs after the commit, so the log is written only when the save succeeded; First
            // needs the exchange to have at least one transaction and throws otherwise.
            _userHistoryService.WriteHistory(UserActionType.ManualChangeState, string.Format("Id={0},ExchangeID={1},FileName={2}", exchange.Identifier, exchange.ExchangeID, exchange.Transactions.First().MainDocument.FileName));

            // Statistics are only moved between category counters when the category actually
            // changed, for example ReportAccepted to ReportAccepted is skipped.
            if (exchange.Category != oldCategory)
            {



                // Viewed is passed as false here, since it was just reset above.
                _statistic.UpdateOnTransactionChanged(exchange, exchange.Viewed, oldStatus, oldCategory);
            }
            // Уведомление системы о факте изменения документа
            _eventAggregator.GetEvent<DocumentChangedEvent>().Publish(new DocumentChangedEventArg(_documentSummaryService.GetInfoAbout(exchange.Transactions.First().MainDocument)));
            // Пересчёт счётчиков в деревьях
            _eventAggregator.GetEvent<TreesCountersRecalsEvent>().Publish(null);


            // Closing after the events means subscribers have already refreshed by the time the
            // dialog goes away.
            HandleClose();
        }

        private void HandleClose()
        {
            // The auto-property setter raises nothing, so the change is announced explicitly for
            // the dialog host to react to.
            CanCloseDialog = true;
            RaisePropertyChanged(() => CanCloseDialog);
        }
    }
}
