/*
 * Runs a background pass over all mail-capable connections when the AutoCheckMail setting is on. A
 * connection gets a full exchange (receive, process, send) when automatic exchange is allowed both
 * by the setting and for its company. Otherwise it gets a check for new messages, which may raise
 * a notify-icon notification. Counts from the checks are gathered into one NewMailCountChangedArg
 * and published once at the end.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Services;
using LANBEREL.Edo.LogicLayer.Update;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.MailLock;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.UnitOfWork;
using Text = LANBEREL.Resources.Edo.Text;

namespace LANBEREL.Edo.LogicLayer.Mail
{
    internal class MailBackgroundActivity : Activity
    {
        protected IEdoSettingsService _settingsService;
        protected IEdoDalFacade _dalFacade;
        protected IEdoUoWService _uowService;
        protected IEdoActivitiesSet _activitiesSet;
        protected IEventAggregator _eventAggregator;
        protected INotifyIconBuilderFactory _notifierFactory;

        public MailBackgroundActivity(IEdoSettingsService settingsService, IEdoDalFacade dalFacade, IEdoUoWService uowService, IEdoActivitiesSet activitiesSet, IEventAggregator eventAggregator, INotifyIconBuilderFactory notifierFactory)
        {
            _settingsService = settingsService;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _activitiesSet = activitiesSet;
            _eventAggregator = eventAggregator;
            _notifierFactory = notifierFactory;
        }

        protected override void InnerRun(IProgressReport progress)
        {
            var autoCheckMail = _settingsService.GetSetting<bool>("inf:AutoCheckMail");
            // With checking off, nothing runs and no event is published.
            if (!autoCheckMail) return;

            var arg = new NewMailCountChangedArg(ModuleType.Edo);

            List<IConnection> availableConns;
            using (_uowService.GetScope())
            {
                var conns = _dalFacade.Repositories.ConnectionRepository.Query(new EdoConnectionQueryParam
                    {
                        IsArchive = false,
                        IsAvailable = true
                    });

                // Archive and availability are filtered in the query, then CanExchangeMail in
                // memory before the scope closes.
                availableConns = conns.Where(c => c.CanExchangeMail).ToList();
            }

            foreach (var conn in availableConns)
            {
                // A full exchange needs both this setting and the company's CanAutoExchangeMail.
                var autoExchangeMail = _settingsService.GetSetting<bool>("inf:AutoExchangeMail");

                // Processing runs after receiving so newly received messages are handled in the
                // same pass, and sending comes last.
                if (autoExchangeMail && conn.Company.CanAutoExchangeMail)
                {
                    //принимаем почту
                    _activitiesSet.GetMailActivityBy(conn, MailExchangeMode.Receive, MailExchangeInitiator.BackGround).Run(progress);

                    //обрабатываем принятые сообщения
                    _activitiesSet.GetMailProcessActivity(conn).Run(progress);
                    
                    //отправляем почту
                    _activitiesSet.GetMailActivityBy(conn, MailExchangeMode.Send, MailExchangeInitiator.BackGround).Run(progress);
                }
                else
                {
                    var checkActivity = _activitiesSet.GetCheckMailActivity(conn, MailExchangeInitiator.BackGround);
                    checkActivity.Run(progress);
                    // A notification is raised only when the check found at least one message.
                    if (checkActivity.NewMessagesCount > 0)
                    {
                        _notifierFactory.CreateNotifyBuilder()
                            .Status(Infrastructure.Interface.Enums.NotifyIconStatus.HaveNewMessages)
                            .Company(conn.Company)
                            .Module(ModuleType.Edo)
                            .Message(Text.HasNewMail)
                            .Notify();
                    }

                    // Added for every checked connection, even with a count of 0; connections that
                    // took the full exchange path add no entry.
                    arg.AddInfo(conn.Company, Text.HasNewMessages, checkActivity.NewMessagesCount);
                }
            }

            // Published once after all connections, even if no connection was checked.
            _eventAggregator.GetEvent<NewMailCountChangedEvent>().Publish(arg);
        }
    }
}
