/*
 * Backs a dialog for adding a user note to a document exchange, or for showing an existing note.
 * Construction wires the Cancel and Confirm commands and then reads the module environment. A
 * history record parameter switches the form out of new mode and loads its text. Confirm reloads
 * the exchange from the DetailedExchange parameter inside a repeatable-read unit of work. It
 * appends a UserNote history record, saves, commits, and then publishes the exchange as selected.
 * Both commands close the dialog by setting CanCloseDialog, which the view is expected to observe.
 */
using System;
using System.Linq.Expressions;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Module.Constants;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.Commands;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Pfr.Module.Views
{
    public class SyridexExchangeCommentViewModel : WithCommandsViewModel, IPfrExchangeCommentViewModel
    {
        #region Поля

        /// <summary>
        /// Признак возможности закрытия окна
        /// </summary>
        protected bool _canClose;

        
        /// <summary>
        /// Текст комментария
        /// </summary>
        protected string _commentText;


        /// <summary>
        /// Starts as true in the constructor and becomes false only when a history record is
        /// supplied.
        /// </summary>
        protected bool _isNewMode;


        protected IPfrModuleEnvironment _moduleEnvironment;


        protected IPfrDalFacade _syridexDal;


        protected IPfrUoWService _syridexUowService;

        protected IEventAggregator _eventAggregator;

        #endregion

        #region constructor

        /// <summary>
        /// Конструктор
        /// </summary>
        public SyridexExchangeCommentViewModel(IPfrModuleEnvironment moduleEnv, IPfrDalFacade syridexDal, IPfrUoWService syridexUowService, IEventAggregator eventAggregator)
        {
            _moduleEnvironment = moduleEnv;
            _syridexDal = syridexDal;
            _syridexUowService = syridexUowService;
            _eventAggregator = eventAggregator;

            _isNewMode = true;


            // Commands are created before SetupViewModel, so they already exist when it raises
            // property-change notifications for IsNewMode and CommentText.
            ConfigureCommands();
            SetupViewModel();
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Возвращает или устанавливает значение, которое указывает является ли текущая форма новой
        /// или редактирование уже существующей
        /// </summary>
        public bool IsNewMode
        {
            get
            {
                return _isNewMode;
            }
            set
            {
                _isNewMode = value;

                RaisePropertyChanged(() => IsNewMode);
            }
        }

        /// <summary>
        /// Свойство CommentText.
        /// </summary>
        public string CommentText
        {
            get
            {
                return _commentText;
            }
            set
            {
                _commentText = value;

                RaisePropertyChanged(() => CommentText);
            }
        }

        /// <summary>
        /// Свойство CanCloseDialog.
        /// </summary>
        public bool CanCloseDialog
        {
            get
            {
                return _canClose;
            }
            // The setter is private, so only the Cancel and Confirm handlers can request that the
            // dialog close.
            private set
            {
                _canClose = value;

                RaisePropertyChanged(() => CanCloseDialog);
            }
        }

        #endregion

        #region Функции

        private void SetupViewModel()
        {
            // A missing parameter, or one that is not an IPfrHistoryRecord, yields null
            // through the 'as' cast and leaves the form in new mode.
            var historyRecordToView =
                _moduleEnvironment.GetParameter(ModuleEnvironmentParams.HistoryRecordToView) as IPfrHistoryRecord;

            if (historyRecordToView.IsNull())
            {
                return;
            }

            // Viewing an existing record shows its Details as the comment text.
            IsNewMode = false;

            CommentText = historyRecordToView.Details;
        }

        /// <summary>
        /// Конфигурирует команды представления
        /// </summary>
        private void ConfigureCommands()
        {
            // Cancel is always enabled and closes the dialog without touching the exchange.
            _commands["Cancel"] = new DelegateCommand(HandleCancel, () => true);

            // The wrapper lets Confirm's enabled state be re-evaluated automatically as
            // CommentText changes, instead of being refreshed by hand.
            _commands["Confirm"] =
                new AutoCanExecuteCommandWrapper(
                    new DelegateCommand(HandleConfirm, CanHandleConfirm));
        }

        private void HandleCancel()
        {
            CanCloseDialog = true;
        }

        /// <summary>
        /// Confirm is allowed only when the comment text does not satisfy IsNullEmpty.
        /// </summary>
        private bool CanHandleConfirm()
        {
            return !(CommentText.IsNullEmpty());
        }

        private void HandleConfirm()
        {
            // A direct cast is used, so a parameter of another type throws InvalidCastException
            // before any unit of work opens.
            var exchange =
                (IDocumentExchange) _moduleEnvironment.GetParameter(ModuleEnvironmentParams.DetailedExchange);

            // Reload fetches the current stored state under repeatable read, so the note is added
            // to fresh data rather than to the possibly stale instance held by the environment.
            using (IUnitOfWorkScope scope = _syridexUowService.GetScope(UnitOfWorkScopeTransactionOptions.RepeatableRead))
            {
                exchange = _syridexDal.Repositories.ExchangeRepository.Reload(exchange);
                // The timestamp is local time from DateTime.Now.
                exchange.AddPfrHistoryRecord(DocumentExchangeHistoryAction.UserNote, DateTime.Now, CommentText);

                _syridexDal.Repositories.ExchangeRepository.Save(exchange);
                scope.Commit();

                // The close flag is set only after Commit, so if save or commit throws, the dialog
                // stays open.
                CanCloseDialog = true;
            }
            
            // Publishing happens after the scope is disposed and passes the reloaded instance, so
            // subscribers see the exchange that includes the new note.
            _eventAggregator.GetEvent<PfrDocumentExchangeSelectedEvent>().Publish(exchange);
        }

        #endregion
    }
}
