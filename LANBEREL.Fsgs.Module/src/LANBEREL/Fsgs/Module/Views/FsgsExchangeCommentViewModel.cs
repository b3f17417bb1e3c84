/*
 * A dialog for adding a user note to a document exchange, or for showing an existing note. At
 * construction the view model looks for a history record in the module environment. When one is
 * there, it switches to view mode and shows that record's text. Confirm reloads the exchange with
 * its transactions and documents in a new unit-of-work scope and appends the text as a UserNote
 * history record. It then saves, commits, closes the dialog and publishes the reloaded exchange as
 * the selected exchange so listeners refresh.
 */
using System;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Builders;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.DAL.Includes;
using LANBEREL.Fsgs.Module.Events;
using LANBEREL.Fsgs.LogicLayer.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Commands;
using LANBEREL.Utility.Extensions;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Fsgs.Module.Views
{
    public class FsgsExchangeCommentViewModel : WithCommandsViewModel, IFsgsExchangeCommentViewModel, INotifyCanCloseChanged
    {
        #region Variables
        protected bool _canClose;
        protected string _commentText;
        protected bool _isNewMode;
        #endregion

        #region Services
        protected IFsgsModuleEnvironment _moduleEnvironment;
        protected IFsgsDalFacade _galvizaDal;
        protected IFsgsUoWService _galvizaUowService;
        protected IEventAggregator _eventAggregator;
        #endregion

        #region Constructor
        public FsgsExchangeCommentViewModel(IFsgsModuleEnvironment moduleEnv, IFsgsDalFacade galvizaDal, IFsgsUoWService galvizaUowService,
            IEventAggregator eventAggregator)
        {
            _moduleEnvironment = moduleEnv;
            _galvizaDal = galvizaDal;
            _galvizaUowService = galvizaUowService;
            _eventAggregator = eventAggregator;

            // New mode is the default; SetupViewModel turns it off only when a history record is
            // supplied.
            _isNewMode = true;

            ConfigureCommands();
            // Runs after ConfigureCommands, so filling CommentText here already affects Confirm's
            // availability.
            SetupViewModel();
        }
        #endregion

        #region Properties
        public bool IsNewMode
        {
            get { return _isNewMode; }
            set
            {
                _isNewMode = value;
                RaisePropertyChanged(() => IsNewMode);
            }
        }

        public string CommentText
        {
            get { return _commentText; }
            set
            {
                _commentText = value;
                RaisePropertyChanged(() => CommentText);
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
        private void SetupViewModel()
        {
            var historyRecord = _moduleEnvironment.GetParameter(ModuleEnvironmentParams.HistoryRecordToView) as IHistoryRecord;

            // The "as" cast yields null both when no record is stored and when the stored value is
            // not an IHistoryRecord; either way the dialog stays in new mode with empty text.
            if (historyRecord.IsNull()) return;
            IsNewMode = false;
            CommentText = historyRecord.Details;
        }
        #endregion

        #region Commands
        private void ConfigureCommands()
        {
            // Cancel can always execute and only closes; nothing is saved.
            _commands["Cancel"] = new DelegateCommand(HandleCancel, () => true);
            // Confirm is enabled only while CommentText is non-empty.
            _commands["Confirm"] = new AutoCanExecuteCommandWrapper(new DelegateCommand(HandleConfirm, CanHandleConfirm));
        }

        private void HandleCancel()
        {
            CanCloseDialog = true;
        }

        private bool CanHandleConfirm()
        {
            return !(CommentText.IsNullEmpty());
        }

        private void HandleConfirm()
        {
            var exchange = (IDocumentExchange)_moduleEnvironment.GetParameter(ModuleEnvironmentParams.DetailedExchange);

            // RequiresNew gives the note its own transaction, separate from any scope already
            // open.
            using (IUnitOfWorkScope scope = _galvizaUowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                IDocumentExchangeIncludesSet exIncludes = _galvizaDal.Includes.DocumentExchangeIncludesSet;
                IInclude<IDocumentExchange> includes =
                    exIncludes.LoadTransactions.With(exIncludes.LoadDocuments);

                // Transactions and their documents are included in the reload so the exchange
                // published below carries them.
                exchange = _galvizaDal.Repositories.ExchangeRepository.Reload(exchange, includes);
                exchange.AddHistoryRecord(DocumentHistoryAction.UserNote, DateTime.Now, CommentText);
                _galvizaDal.Repositories.ExchangeRepository.Save(exchange);

                scope.Commit();

                // The dialog is flagged to close only after Commit returns; an exception in the
                // scope leaves it open.
                CanCloseDialog = true;
            }

            // The reloaded exchange, now holding the new note, is published so views showing it
            // can refresh their history.
            _eventAggregator.GetEvent<FsgsDocumentExchangeSelectedEvent>().Publish(exchange);
        }
        #endregion
    }
}
