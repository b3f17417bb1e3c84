/*
 * Answers a request for the mail activities of one company. It first checks, in a read-only scope,
 * that the company has an available EDO connection. It then hands the event a list of six
 * activities taken from the activities set. The scope is closed before the list is built.
 */
using System.Collections.Generic;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Repository.Activities;
using LANBEREL.Utility.Prism;

namespace LANBEREL.Edo.Module.EventHandlers
{
    /// <summary>
    /// Обработчик события запроса действий для работы с почтой.
    /// </summary>
    public sealed class MailActivityRequestHandler : IPracticesEventHandler<MailActivityRequestEvent>
    {
        private readonly IEdoActivitiesSet _edoActivities;
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;

        public MailActivityRequestHandler(IEdoActivitiesSet edoActivities, IEdoDalFacade dalFacade, IEdoUoWService uowService)
        {
            _edoActivities = edoActivities;
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        /// <summary>
        /// Без доступного подключения ЭДО у организации действий не добавляет.
        /// </summary>
        public void Handle(MailActivityRequestEvent mailEvent)
        {
            using (_uowService.GetReadonlyScope())
            {
                // Only existence is checked, so any number of available connections allows the
                // activities. mailEvent.Company must be set, because its identifier builds the
                // filter.
                if (!_dalFacade.Repositories.ConnectionRepository.QueryExists(new EdoConnectionQueryParam { IsAvailable = true, CompanyIdentifiers = new[] { mailEvent.Company.Identifier } }))
                {
                    return;
                }
            }

            // AddActivities receives the activities in this order: naming, reporting receive sync,
            // then mail receive, process and send, and finally reporting send sync.
            var activities = new List<IForCompanyActivity>
            {
                _edoActivities.GetNameMemberActivity(),
                _edoActivities.GetReportingReceiveSyncActivity(),
                _edoActivities.GetMailReceiveAllActivity(),
                _edoActivities.GetMailProcessAllActivity(),
                _edoActivities.GetMailSendAllActivity(),
                _edoActivities.GetReportingSendSyncActivity()
            };
            mailEvent.AddActivities(activities);
        }
    }
}
