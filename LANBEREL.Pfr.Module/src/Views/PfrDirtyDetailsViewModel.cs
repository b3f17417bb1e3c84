/*
 * Acts on one exchange handed in through SetExchange. Edit opens it through a view activity. Send
 * asks for confirmation before running the express-send activity. Remove runs the remove activity
 * and clears the exchange. Send and Remove first look up the exchange's connection in a read-only
 * scope. Each action catches any exception and shows only its message through ErrorDialog.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Подробности обмена-черновика (или обмена с ошибкой): его можно открыть для правки, отправить
    /// или удалить.
    /// </summary>
    public class PfrDirtyDetailsViewModel : WithCommandsViewModel, IPfrDirtyDetailsViewModel
    {
        private readonly IPfrActivitiesSet _activitiesSet;
        private readonly IPfrUoWService _uowService;
        private readonly IPfrDalFacade _dalFacade;
        private IDocumentExchange _exchange;

        public PfrDirtyDetailsViewModel(IPfrActivitiesSet activitiesSet, IPfrUoWService uowService, IPfrDalFacade dalFacade)
        {
            _activitiesSet = activitiesSet;
            _uowService = uowService;
            _dalFacade = dalFacade;
            DialogRequest = new CanCloseUserDialogRequestt();
            ConfirmSendDialog = new UserDialogRequest();
            InfoDialog = new UserDialogRequest();
            ErrorDialog = new UserDialogRequest();
            ConfirmDialog = new UserDialogRequest();
            DisabledPOPDErrorDialog = new UserDialogRequest();
            // All three commands can run only while an exchange is set.
            _commands["Edit"] = new DelegateCommand(Edit, () => _exchange != null);
            // The command itself only raises the confirmation. Send is handed to it under the OK
            // command key, so nothing is sent until the user confirms.
            _commands["Send"] = new DelegateCommand(
                () => ConfirmSendDialog.Raise(CommandInfo.GetInfo("utility:OKCommand", Send)), () => _exchange != null);
            _commands["Remove"] = new DelegateCommand(Remove, () => _exchange != null);
        }

        public CanCloseUserDialogRequestt DialogRequest { get; private set; }
        public UserDialogRequest ConfirmSendDialog { get; private set; }
        public UserDialogRequest InfoDialog { get; private set; }
        public UserDialogRequest ErrorDialog { get; private set; }
        public UserDialogRequest ConfirmDialog { get; private set; }
        public UserDialogRequest DisabledPOPDErrorDialog { get; private set; }

        public IDocumentExchange Exchange
        {
            get { return _exchange; }
            private set { _exchange = value; RaisePropertyChanged(() => Exchange); }
        }

        public void SetExchange(IDocumentExchange exchange)
        {
            Exchange = exchange;
        }

        private void Edit()
        {
            try
            {
                var viewActivity = _activitiesSet.GetViewExchangeActivity(_exchange);
                viewActivity.SetOpenModalAction(false);
                viewActivity.Run(new ProgressReportBackground());
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        private void Send()
        {
            try
            {
                // The connection may be null when no connection matches, and it is passed to the
                // activity as found.
                _activitiesSet.GetExpressSendActivity(_exchange, GetConnection()).Run(new ProgressReportBackground());
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        private void Remove()
        {
            try
            {
                _activitiesSet.GetRemoveExchangeActivity(_exchange, GetConnection()).Run(new ProgressReportBackground());
                // Exchange is cleared only after Run returns without throwing. On failure it stays
                // set, and the commands can still run.
                Exchange = null;
            }
            catch (Exception ex)
            {
                ErrorDialog.Raise(ex.Message);
            }
        }

        private IConnection GetConnection()
        {
            using (_uowService.GetReadonlyScope())
            {
                // Takes the first connection whose identifier equals the exchange's
                // RelatedConnectionIdentifier, or null. It reads _exchange, so an exchange must be
                // set before it is called.
                return _dalFacade.Repositories.ConnectionRepository
                    .Query(new PfrConnectionQueryParam { ConnectionIdentifiers = new[] { _exchange.RelatedConnectionIdentifier } })
                    .FirstOrDefault();
            }
        }
    }
}
