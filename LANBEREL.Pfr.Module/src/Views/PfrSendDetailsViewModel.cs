/*
 * Lets the user pick a date and, through a global send command, files and sends a payments
 * clarification request for the connection chosen elsewhere. The connection comes from
 * PfrRequestSelectedConnectionChangedEvent and the date from the bound property; each change
 * re-evaluates the command, which runs only when both are present. The command is registered while
 * the view is navigated to and unregistered when it is left. The instance is kept alive and
 * reused, so both values survive navigation. Send builds the query XML, wraps it as a request
 * document, saves it as a new exchange in a committed scope and then runs the express send
 * activity.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Constants;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.Module.Events;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using Pfr.Transport.Xml._1_3;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Details of an outgoing request: the date it is asked for. The send command makes the
    /// payments query (the account state on that date) of the connection chosen on the request
    /// screen and sends it.
    /// </summary>
    public class PfrSendDetailsViewModel : WithCommandsViewModel, IPfrSendDetailsViewModel
    {
        private readonly IGlobalCommands _globalCommands;
        private readonly IExchangeBuilderFactory _exchangeFactory;
        private readonly IDocumentInfoFactory _docInfoFactory;
        private readonly IPfrDalFacade _dalFacade;
        private readonly IPfrUoWService _uowService;
        private readonly IPfrActivitiesSet _activitiesSet;
        private readonly DelegateCommand _sendCommand;
        private IConnection _connection;
        private DateTime? _selectedDate;

        public PfrSendDetailsViewModel(IEventAggregator eventAggregator, IGlobalCommands globalCommands,
            IExchangeBuilderFactory exchangeFactory, IDocumentInfoFactory docInfoFactory, IPfrDalFacade dalFacade,
            IPfrUoWService uowService, IPfrActivitiesSet activitiesSet)
        {
            _globalCommands = globalCommands;
            _exchangeFactory = exchangeFactory;
            _docInfoFactory = docInfoFactory;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _activitiesSet = activitiesSet;
            // Send is enabled only with both a connection and a date; its reads of _connection and
            // SelectedDate.Value rely on this check.
            _sendCommand = new DelegateCommand(Send, () => _connection != null && SelectedDate.HasValue);
            ErrorDialog = new UserDialogRequest();
            eventAggregator.GetEvent<PfrRequestSelectedConnectionChangedEvent>().Subscribe(OnConnectionChanged);
        }

        public UserDialogRequest ErrorDialog { get; private set; }

        public DateTime? SelectedDate
        {
            get { return _selectedDate; }
            // The command re-checks whether it can run after every date change.
            set { _selectedDate = value; RaisePropertyChanged(() => SelectedDate); _sendCommand.RaiseCanExecuteChanged(); }
        }

        /// <summary>
        /// Kept alive and always accepted as the navigation target, so the chosen date and
        /// connection persist between visits.
        /// </summary>
        public bool KeepAlive { get { return true; } }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Unregistered on leaving, so the global command no longer reaches this view model's
            // Send.
            _globalCommands.UnregisterCommand(CommandNames.SendVerificationRequestCommand);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Registered on each arrival, pairing with the unregistration on leaving.
            _globalCommands.RegisterCommand(CommandNames.SendVerificationRequestCommand, _sendCommand, true);
        }

        private void OnConnectionChanged(IConnection connection)
        {
            _connection = connection;
            _sendCommand.RaiseCanExecuteChanged();
        }

        private void Send()
        {
            try
            {
                // Requests the account state on the chosen date, addressed with the main PFR
                // department's code and the connection's registration number.
                var query = new PaymentsQueryXml
                {
                    PfrCode = _connection.MainPfrDepartment.PFRCode,
                    AbonentRegNumber = _connection.RegistrationNumber,
                    ResponseCode = PaymentsQueryResponseType.AccountState.ToDescription(),
                    ForDate = SelectedDate.Value.ToXmlDate()
                };
                // The serialized query becomes a Request document named "запрос.xml", carrying the
                // current year and the registration number.
                var request = _docInfoFactory.CreateDocumentInfo(MiscUtil.XmlToByteArray(query), PFRDocumentType.Request, false,
                    DateTime.Now.Year.ToString(), _connection.RegistrationNumber, "запрос.xml", false, string.Empty, string.Empty);
                IDocumentExchange exchange;
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ConfigFromWebConfig))
                {
                    // The exchange is created and stored inside the scope; sending starts only
                    // after Commit, so it works on a saved exchange.
                    exchange = _exchangeFactory.GetBuilder(_connection, ExchangeType.PaymentsClarification,
                        _connection.MainPfrDepartment.PackageVersion).CreateExchange(request);
                    _dalFacade.Repositories.ExchangeRepository.Save(exchange);
                    scope.Commit();
                }
                // Progress is reported in the background rather than in a dialog.
                _activitiesSet.GetExpressSendActivity(exchange, _connection).Run(new ProgressReportBackground());
            }
            catch (Exception ex)
            {
                // Any failure in building, saving or sending is shown to the user but not logged.
                ErrorDialog.Raise(ex.Message);
            }
        }
    }
}
