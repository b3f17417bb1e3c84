/*
 * Runs one background mail pass when the automatic check setting is on. If automatic exchange is
 * also on, it runs the combined receive-and-send activity from the activity set; otherwise it runs
 * CheckAllMailActivity only. Both use the caller's progress report, and exceptions that escape
 * them are reported there instead of propagating.
 */
using System;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling;
using LANBEREL.Utility.Extensions.Exceptions;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.ProgressReport;
using Activity = LANBEREL.Repository.Activities.Activity;
using IActivity = LANBEREL.Repository.Activities.IActivity;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Pfr.LogicLayer.Enums;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public class MailBackgroundActivity : Activity
    {
        private IPfrDalFacade _dalFacade;
        private IPfrUoWService _uowService;
        private IMessageHandleService _msgHandleService;
        private IPfrActivitiesSet _pfrActivities;
        private IApplicationSettingsService _settingsService;
        private IEventAggregator _eventAggregator;
        private IRegisterSessionService _registerSessionService;
        private readonly ILoggerFacade _logger;
        private readonly INotifyIconBuilderFactory _notifierFactory;

        public MailBackgroundActivity(IPfrDalFacade dalFacade, IPfrUoWService uowService,
                                      IMessageHandleService msgHandleService, IPfrActivitiesSet pfrActivities,
                                      IApplicationSettingsService settingsService, IEventAggregator eventAggregator,
                                      IRegisterSessionService registerSessionService, ILoggerFacade logger, INotifyIconBuilderFactory notifierFactory)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _msgHandleService = msgHandleService;
            _pfrActivities = pfrActivities;
            _settingsService = settingsService;
            _eventAggregator = eventAggregator;
            _registerSessionService = registerSessionService;
            _logger = logger;
            _notifierFactory = notifierFactory;
        }


        protected override void InnerRun(IProgressReport progress)
        {
            // When automatic checking is off, the run ends here, before anything is logged and
            // without reporting progress.
            if (!_settingsService.GetSetting<bool>("inf:AutoCheckMail"))
                return;
            _logger.Log("ПФР : Фоновый обмен почтой.", Category.Info, Priority.High);

            try
            {
                // Read only once AutoCheckMail is true. For example, AutoCheckMail true with
                // AutoExchangeMail false leads to the CheckAllMailActivity branch.
                if (_settingsService.GetSetting<bool>("inf:AutoExchangeMail"))
                {
                    IActivity act = _pfrActivities.GetMailReceiveAndSendActivity();
                    act.Run(progress);
                }
                else
                {
                    // A new CheckAllMailActivity is created on each run and given this activity's
                    // data access, unit-of-work service, activity set, event aggregator and
                    // notifier factory.
                    new CheckAllMailActivity(_dalFacade, _uowService, _pfrActivities, _eventAggregator, _notifierFactory).Run(progress);
                }
            }
            catch (Exception ex)
            {
                // Exceptions that escape the inner activity's Run reach progress here rather than
                // the caller of this activity's Run.
                progress.ReportError(ex);
            }
        }
    }
}
