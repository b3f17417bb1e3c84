/*
 * Each run reads two settings and then starts one of two nested activities, created fresh for that
 * run and given the same progress report. Whichever one runs receives services injected into this
 * activity's constructor. This activity keeps no state of its own between runs. Because the
 * settings are read at the start of each run rather than held, a change to either switch applies
 * from the next run on. An exception from the nested activity is caught and reported through the
 * progress report instead of leaving this run.
 */
using System;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using TORDALOR.FSGS.LogicLayer.Interfaces;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Fsgs.LogicLayer.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem;
using LANBEREL.Fsgs.LogicLayer.ReportingStatistic;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.LogicLayer.Synchronization;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Fsgs.LogicLayer.Activities
{
	/// <summary>
	/// Runs the background mail exchange. It does nothing unless the AutoCheckMail setting is on.
	/// AutoExchangeMail then chooses between a full receive-and-send and a local mail check only.
	/// </summary>
	public sealed class MailBackgroundActivity : Activity
	{
	    /// <summary>
	    /// These fields are set only in the constructor and are passed on unchanged to whichever
	    /// nested activity a run creates.
	    /// </summary>
	    private IFsgsDalFacade _dalFacade;
	    private IFsgsUoWService _uowService;
	    private IFsgsSettingsService _settingsService;
	    private IMailExchangeLockRepository _mailLockService;
	    private IClientsRepository _clientsRepository;
	    private IExchangeStatusService _statusService;
	    private IMessageHandleService _messageHandleService;
	    private IEventAggregator _eventAggregator;
	    private IRegisterSessionService _registerSessionService;
	    private ILoggerFacade _logger;
	    /// <summary>
	    /// Only the check-mail branch takes the notifier factory; the exchange branch does not.
	    /// </summary>
	    private INotifyIconBuilderFactory _notifierFactory;
	    private IFsgsSyncService _syncService;
	    private readonly IFsgsReportingStatisticRepository _reportingStatistic;
	    /// <summary>
	    /// Only the exchange branch takes this certificate activity; the check-mail branch does
	    /// not.
	    /// </summary>
	    private IActivity _updateServerCertActivity;

	    public MailBackgroundActivity(IFsgsDalFacade dalFacade,
            IFsgsUoWService uowService, 
            IMailExchangeLockRepository mailLockService, 
            IClientsRepository clientsRepository,
            IExchangeStatusService statusService,
            IFsgsSettingsService settingsService,
            IMessageHandleService messageHandleService,
            IEventAggregator eventAggregator,
            IRegisterSessionService registerSessionService, 
            ILoggerFacade logger, 
            INotifyIconBuilderFactory notifierFactory, 
            IFsgsSyncService syncService,
	        IFsgsReportingStatisticRepository reportingStatistic,
	        IActivity updateServerCertActivity)
	    {
	        _dalFacade = dalFacade;
	        _uowService = uowService;
	        _settingsService = settingsService;
	        _mailLockService = mailLockService;
	        _clientsRepository = clientsRepository;
	        _statusService = statusService;
	        _messageHandleService = messageHandleService;
	        _eventAggregator = eventAggregator;
	        _registerSessionService = registerSessionService;
	        _logger = logger;
	        _notifierFactory = notifierFactory;
	        _syncService = syncService;
	        _reportingStatistic = reportingStatistic;
	        _updateServerCertActivity = updateServerCertActivity;
	    }

        protected override void InnerRun(IProgressReport progress)
        {
            // When the switch is off the run returns before logging anything, so nothing is logged
            // or reported for that run.
            if (!_settingsService.GetSetting<bool>("inf:AutoCheckMail"))
            {
                return;
            }

            // Logged at Info with high priority only when the background check is enabled.
            _logger.Log("ФСГС : Фоновый обмен почтой.", Category.Info, Priority.High);
            try
            {
                // The nested activity runs synchronously with this run's progress report, so its
                // messages and any errors it reports appear in this run's report.
                if (_settingsService.GetSetting<bool>("inf:AutoExchangeMail"))
                {
                    // The flag passed as true marks the run as background. Inside that activity,
                    // connections whose company does not allow auto exchange are skipped.
                    new MailReceiveAndSendActivity(_logger, _dalFacade, _uowService, _mailLockService, _clientsRepository,
                                _settingsService, _eventAggregator, _registerSessionService, 
                                _messageHandleService, _statusService, _reportingStatistic, true, _updateServerCertActivity).Run(progress);
                }
                else
                {
                    // The check-mail branch uses CheckExisting mode and receives none of the lock,
                    // session, status, statistic or certificate services that the exchange branch
                    // gets.
                    new CheckMailActivity(CheckMailMode.CheckExisting, _dalFacade, _clientsRepository, _settingsService, _uowService,
                            _eventAggregator, _notifierFactory).Run(progress);
                }
            }
            catch (Exception e)
            {
                // Errors are only reported and the activity is not halted, so the next background
                // run is unaffected.
                progress.ReportError(e);
            }
        }
	}
}
