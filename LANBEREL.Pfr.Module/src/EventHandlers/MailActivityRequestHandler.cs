/*
 * Supplies the mail-work activities for one company, but only when that company has an available
 * PFR connection. Handle first checks for such a connection in a read-only unit-of-work scope. It
 * then takes four activities from the activity set in a fixed order and hands them to the event in
 * a single call.
 */
using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Utility.Prism;
using LANBEREL.Infrastructure.Interface.Events;

namespace LANBEREL.Pfr.Module.EventHandlers
{
    using LANBEREL.Pfr.DAL;

    /// <summary>
    /// Обработчик события запроса действий для роботы с почтой.
    /// </summary>
    public sealed class MailActivityRequestHandler : IPracticesEventHandler<MailActivityRequestEvent>
    {
        /// <summary>
        /// Создает нового класса <see cref="MailActivityRequestHandler"/>
        /// </summary>
        /// <param name="pfrActivities"></param>
        public MailActivityRequestHandler(IPfrActivitiesSet pfrActivities, IPfrDalFacade dalFacade, IPfrUoWService uowService)
        {
            _pfrActivities = pfrActivities;
            _dalFacade = dalFacade;
            _uowService = uowService;
        }
    
        /// <summary>
        /// Обрабатывает событие
        /// </summary>
        /// <param name="mailEvent">Параметры события</param>
        public void Handle(MailActivityRequestEvent mailEvent)
        {
            // The read-only scope covers only the connection check and is closed before any
            // activity is built.
            using (_uowService.GetReadonlyScope())
            {
                // mailEvent.Company must not be null, since its Identifier is read. Returning here
                // leaves the event with no PFR activities at all.
                if (!_dalFacade.Repositories.ConnectionRepository.QueryExists(new PfrConnectionQueryParam(){IsAvailable = true, CompanyIdentifiers = new[]{mailEvent.Company.Identifier}}))
                {
                    return;
                }
            }
                
            // The order is name-member, reporting receive sync, mail receive and send, then
            // reporting send sync. AddActivities receives the list in exactly that order.
            List<IForCompanyActivity> activities = new List<IForCompanyActivity>();
            IForCompanyActivity nameMemberActivity = _pfrActivities.GetNameMemberActivity();
            activities.Add(nameMemberActivity);

            IForCompanyActivity regContractUpdateActivity = _pfrActivities.GetReportingReceiveSyncActivity();
            activities.Add(regContractUpdateActivity);

            IForCompanyActivity mailReceiveAndSendActivity = _pfrActivities.GetMailReceiveAndSendActivity();
            activities.Add(mailReceiveAndSendActivity);

            IForCompanyActivity regContractSendActivity = _pfrActivities.GetReportingSendSyncActivity();
            activities.Add(regContractSendActivity);

            mailEvent.AddActivities(activities);
        }
        private readonly IPfrActivitiesSet _pfrActivities;
        private readonly IPfrDalFacade _dalFacade;
        private readonly IPfrUoWService _uowService;
    }
}
