/*
 * Runs one round of mail exchange for the pension fund module. Each run builds fresh receive,
 * process and send activities from the injected services, narrows all three to the company set by
 * ForCompany if there is one, and runs them in that order on the same progress report. Processing
 * therefore sees mail received in the same run.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using Activity = LANBEREL.Repository.Activities.Activity;
using IActivity = LANBEREL.Repository.Activities.IActivity;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Обмен почтой ПФР: приём писем, их обработка и отправка подготовленных обменов — для одной
    /// организации или, без неё, для всех доступных подключений.
    /// </summary>
    public class MailReceiveAndSendActivity : Activity, IForCompanyActivity
    {
        private readonly ILoggerFacade _logger;
        private readonly IPfrDalFacade _dalFacade;
        private readonly IPfrUoWService _uowService;
        private readonly IPfrSettingsService _settingsService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegisterSessionService _registerSessionService;
        private readonly IPfrActivitiesSet _pfrActivities;
        private readonly IMessageHandleService _messageHandleService;
        private readonly bool _isBackground;
        private readonly IActivity _certificateUpdateActivity;
        /// <summary>
        /// Stays null until ForCompany is called; null means the child activities work on all
        /// connections they select by default.
        /// </summary>
        private ICompany _company;

        public MailReceiveAndSendActivity(ILoggerFacade logger, IPfrDalFacade dalFacade, IPfrUoWService uowService,
            IPfrSettingsService settingsService, IEventAggregator eventAggregator, IRegisterSessionService registerSessionService,
            IPfrActivitiesSet pfrActivities, IMessageHandleService messageHandleService, bool isBackground,
            IActivity certificateUpdateActivity)
        {
            _logger = logger;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _settingsService = settingsService;
            _eventAggregator = eventAggregator;
            _registerSessionService = registerSessionService;
            _pfrActivities = pfrActivities;
            _messageHandleService = messageHandleService;
            // Passed to the receive and send steps; when true, the receive step skips companies
            // that have automatic mail exchange turned off.
            _isBackground = isBackground;
            // Only the processing step gets the certificate update activity.
            _certificateUpdateActivity = certificateUpdateActivity;
        }

        public void ForCompany(ICompany company)
        {
            _company = company;
        }

        /// <summary>
        /// Receiving, processing and sending run one after another; each step covers the same
        /// company (or all connections when none is set).
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            // New instances are created on every run, so counts and company settings from an
            // earlier run never carry over.
            var receive = new ReceiveAllMailActivity(_dalFacade, _uowService, _pfrActivities, _eventAggregator, _logger, _isBackground);
            var process = new ProcessAllMailActivity(_dalFacade, _uowService, _messageHandleService, _certificateUpdateActivity);
            var send = new SendAllMailActivity(_dalFacade, _uowService, _pfrActivities, _registerSessionService, _logger, _isBackground);
            // Without a company, the children keep their default of querying every available
            // connection of non-archive companies.
            if (_company != null)
            {
                receive.ForCompany(_company);
                process.ForCompany(_company);
                send.ForCompany(_company);
            }
            // If one of these Run calls throws, the later steps in this run are skipped.
            receive.Run(progress);
            process.Run(progress);
            send.Run(progress);
        }
    }
}
